using UnityEngine;

namespace WorldMap
{
    /// <summary>
    /// Put beside an IToggle; its group is the ToggleGroupController that registered it.
    /// </summary>
    public class ToggleMemberController : MonoBehaviour
    {
        public ToggleGroupController group;

        public void Selected()
        {
            group.Select(this);
        }
    }
}
