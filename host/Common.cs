using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    /// <summary>
    /// Objects every scene has: the camera, the interface sounds and the loading screen.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// The vertical field of view that shows 7.2 world units at the camera's distance of 10: the
        /// 12.8 x 7.2 battle background fills the 1280 x 720 screen, 100 pixels to a unit.
        /// </summary>
        public static readonly float FieldOfView = (float)(2.0 * System.Math.Atan(0.36) * 180.0 / System.Math.PI);

        public static Camera Camera()
        {
            GameObject go = Wire.Obj("Main Camera", (Transform)null, typeof(Camera), typeof(AudioListener));
            go.tag = "MainCamera";
            go.transform.position = new Vector3(0, 0, -10);
            go.GetComponent<Camera>().fieldOfView = FieldOfView;
            return go.GetComponent<Camera>();
        }

        public static UISoundManager Sounds()
        {
            GameObject go = Wire.Obj("UISoundManager", (Transform)null);
            UISoundManager sounds = Wire.Add<UISoundManager>(go);
            sounds.click = Art.Sound(go, "Click", 0.2f);
            sounds.close = Art.Sound(go, "Close", 0.2f);
            sounds.back = Art.Sound(go, "Back", 0.2f);
            sounds.victory = Art.Sound(go, "Victory", 3f);
            sounds.defeat = Art.Sound(go, "Defeat", 3f);
            return sounds;
        }

        /// <summary>
        /// The loading screen of the scene (LoadingController with its progress text). It wakes with the
        /// scene so that LoadingController.Current is this scene's; unless shown is set, it is hidden
        /// when the first frame begins.
        /// </summary>
        public static GameObject LoadingScreen(GameObject canvas, bool shown)
        {
            GameObject go = Wire.Obj("LoadingScreen", canvas, typeof(Image));
            LoadingController loading = Wire.Add<LoadingController>(go);
            loading.progress = Wire.Text(go, "Progress", "0%");
            Wire.Text(go, "Title", "Loading...");
            if (!shown)
            {
                Engine.RunOnMainLoop(() =>
                {
                    if (go != null && LoadingController.Current == loading)
                    {
                        go.SetActive(false);
                    }
                });
            }
            return go;
        }
    }
}
