/*
 * Stores which level number a world-map choice button stands for.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
namespace WorldMap
{
    [ExecuteInEditMode]
    public class LevelMapChoiceButtonController : MonoBehaviour
    {
        [SerializeField]
        public int level;
    }
}
