/*
 * Moves the map content sideways toward the button of map lastMapId. listMapButton is filled from
 * child MapButtonControllers with an editor context-menu command.
 */
using UnityEngine;

namespace WorldMap
{
    public class MapScrollViewController : MonoBehaviour
    {
        [SerializeField]
        int lastMapId;

        float Xmin;

        [SerializeField]
        GameObject content;

        void Start()
        {
        }

        void ViewSmartMapPos()
        {
            // lastMapId must be a valid index into listMapButton.
            float buttonX = listMapButton[lastMapId].transform.position.x;
            float newX = buttonX;

            // Caps the content x at Xmin, so a button at x 12 with Xmin 5 gives 5.
            if (buttonX > Xmin)
            {
                newX = Xmin;
            }

            Debug.Log(lastMapId);
            Debug.Log(newX);
            content.transform.position = new Vector3(newX, content.transform.position.y, content.transform.position.z);
        }
        public MapButtonController[] listMapButton;

        [ContextMenu("SetListMapButton")]
        void SetListMapButton()
        {
            listMapButton = GetComponentsInChildren<MapButtonController>();
        }
    }

}
