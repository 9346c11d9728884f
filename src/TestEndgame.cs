/*
 * On click, initializes the current canvas's end-game popup with the battle status chosen in the
 * inspector.
 */
using UnityEngine;

public class TestEndgame : MonoBehaviour
{
    public BattleStatus battleStatus;
    public void OnClick()
    {
        ShowEndgame();
    }

    private void ShowEndgame()
    {
        Gameplay.CanvasController.Current.endGamePupupController.Init( battleStatus );
    }
}
