using UnityEngine;

namespace WorldMap
{
    /// <summary>
    /// Base of the selection groups of the map-level popup.
    /// </summary>
    public class GroupController : MonoBehaviour
    {
    }
}
