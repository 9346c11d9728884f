/*
 * On click, after the base handling, resets game data, loads the world map scene and plays the
 * click sound.
 */
using UnityEngine;
namespace Gameplay
{
    public class ContinueButtonController : ButtonController
    {

        public override void OnClick()
        {
            base.OnClick();
            GameData.Instance.ResetGameData();
            GameplayManager.Current.LoadScene("worldmap");
            UISoundManager.Instance.PlayClick();
        }
    }
}
