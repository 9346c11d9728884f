/*
 * Builds scene objects that several scenes share: the main camera, the UI sound manager, a quit
 * confirmation popup in either of two UI kits, and a loading screen. Each builder creates objects
 * through Wire and Art, wires components to their children, and returns the piece its caller
 * keeps.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    public static class Common
    {
        /// <summary>
        /// This is the full vertical angle in degrees, twice the angle whose tangent is 0.36, or
        /// about 39.6 degrees.
        /// </summary>
        public static readonly float FieldOfView = (float)(2.0 * System.Math.Atan(0.36) * 180.0 / System.Math.PI);

        public static Camera Camera()
        {
            // The MainCamera tag lets Camera.main, used by Commands.ScreenPoint, find this camera.
            GameObject go = Wire.Obj("Main Camera", (Transform)null, typeof(Camera), typeof(AudioListener));
            go.tag = "MainCamera";
            // At z = -10, the plane z = 0 that ScreenPoint projects lies 10 units from the camera.
            go.transform.position = new Vector3(0, 0, -10);
            go.GetComponent<Camera>().fieldOfView = FieldOfView;
            return go.GetComponent<Camera>();
        }

        public static UISoundManager Sounds()
        {
            GameObject go = Wire.Obj("UISoundManager", (Transform)null);
            UISoundManager sounds = Wire.Add<UISoundManager>(go);
            // Each clip is created as an object under the manager.
            sounds.click = Art.Sound(go, "Click", 0.2f);
            sounds.close = Art.Sound(go, "Close", 0.2f);
            sounds.back = Art.Sound(go, "Back", 0.2f);
            sounds.victory = Art.Sound(go, "Victory", 3f);
            sounds.defeat = Art.Sound(go, "Defeat", 3f);
            return sounds;
        }

        /// <summary>
        /// The ngui flag chooses the background type, the label builder and the button builder
        /// together, so the popup uses one UI kit throughout. Both buttons call the named method on
        /// the new popup component. The popup starts inactive, and the component is returned to the
        /// caller.
        /// </summary>
        public static T QuitPopup<T>(GameObject parent, bool ngui) where T : Component
        {
            GameObject go = Wire.Obj("QuitGamePopup", parent, ngui ? typeof(UISprite) : typeof(Image));
            T popup = Wire.Add<T>(go);
            // This delegate lets both button calls below share one line regardless of the UI kit.
            Func<GameObject, string, string, UnityEngine.Object, string, object, GameObject> button = ngui ? Wire.NguiButton : Wire.Button;
            if (ngui)
            {
                Wire.Label(go, "Message", "Do you want to quit the game?");
            }
            else
            {
                Wire.Text(go, "Message", "Do you want to quit the game?");
            }
            button(go, "YesButton", "YES", popup, "OnClickYesButton", null);
            button(go, "NoButton", "NO", popup, "OnClickNoButton", null);
            go.SetActive(false);
            return popup;
        }

        public static GameObject LoadingScreen(GameObject canvas, bool shown)
        {
            // The controller sits on the canvas itself. Its progress text is the "LoadingScreen"
            // object, starting at "0%", and that object also parents the title.
            LoadingController loading = Wire.Add<LoadingController>(canvas);
            loading.progress = Wire.Text(canvas, "LoadingScreen", "0%");
            GameObject go = loading.progress.gameObject;
            Wire.Text(go, "Title", "Loading...");
            // The text's object is what is shown or hidden and returned, so the title child is
            // toggled along with it.
            go.SetActive(shown);
            return go;
        }
    }
}
