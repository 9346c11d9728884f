/*
 * Publishes the last instance that ran Awake through the static Current property.
 */
using UnityEngine;
namespace WorldMap
{
    public class CanvasController : MonoBehaviour
    {

        public static CanvasController Current{ get; set; }

        void Awake()
        {
            Current = this;
        }

    }

}
