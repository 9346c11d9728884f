/*
 * On click, resets game data, reloads the current scene, closes the end-game popup and plays the
 * click sound.
 */
using UnityEngine;
namespace Gameplay.Endgame
{
    public class RestartButtonController : ButtonController
    {

        public override void OnClick()
        {
            base.OnClick();
            GameData.Instance.ResetGameData();
            GameApplication.Instance.ReloadCurrentScene();
            CanvasController.Current.endGamePupupController.Close();
            UISoundManager.Instance.PlayClick();
        }
    }
}
