using System.Collections.Generic;
using UnityEngine;

namespace WorldMap
{
    /// <summary>
    /// Keeps one of its child members selected: selecting a member unselects all the others.
    /// </summary>
    public class ToggleGroupController : MonoBehaviour
    {
        private List<ToggleMemberController> members = new List<ToggleMemberController>();

        private void Start()
        {
            AddMember();
        }

        /// <summary>
        /// Registers the members among the children, inactive ones included, that are not yet in the
        /// group.
        /// </summary>
        public void AddMember()
        {
            foreach (ToggleMemberController member in GetComponentsInChildren<ToggleMemberController>(true))
            {
                if (!members.Contains(member))
                {
                    members.Add(member);
                    member.group = this;
                }
            }
        }

        public void Select(ToggleMemberController selected)
        {
            foreach (ToggleMemberController member in members)
            {
                if (member != selected)
                {
                    member.GetComponent<IToggle>().UnSelected();
                }
            }

            selected.GetComponent<IToggle>().Selected();
        }
    }
}
