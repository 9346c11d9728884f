/*
 * A settings popup that switches between a default view and a yes/no confirm view for quitting or
 * restarting. Open remembers whether the game was already paused and sets game speed to 0. Close
 * brings back normal speed only if the game was not paused before, and sends a resume analytics
 * event. ShowConfirmQuit and ShowConfirmRestart store the choice in confirmType, and
 * OnClickConfirmYes acts on it. Analytics are sent by filling three fields on the PlatformEvent
 * singleton and then invoking its event.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Gameplay {
public class SettingPopupController : PopupController {

    [SerializeField] GameObject nomalComponent;
    [SerializeField] GameObject confirmComponent;
    [SerializeField] Text confirmMessage;

    const string ConfirmQuitMessage = "Do you want to QUIT?";
    const string ConfirmRestartMessage = "Do you want to RESTART mission?";

    enum ConfirmType {
        QuitGame,
        RestartGame,
    }

    /// <summary>
    /// Set by ShowConfirmQuit or ShowConfirmRestart and read by the message text and both confirm
    /// buttons.
    /// </summary>
    ConfirmType confirmType;

    /// <summary>
    /// Pause state as it was when Open ran; Close reads it to decide whether to resume speed.
    /// </summary>
    private bool ispaused;

    /// <summary>
    /// A tap outside takes the full Close path, including speed restore and analytics.
    /// </summary>
    protected override void OnClickOutside() {
        base.OnClickOutside();
        this.Close();
    }

    public override void Open() {
        base.Open();
        ispaused = GameData.Instance.IsPause;
        OpenAnimation();
        GameData.Instance.Speed = 0;
        ShowNomal();
    }

    public override void Close() {
        base.Close();
        // If the game was paused before the popup opened, it stays stopped after closing.
        if (!ispaused)
            GameplayManager.Current.SetNomalSpeed();
        CloseAnimation();
        UISoundManager.Instance.PlayClose();
        CanvasController.Current.pauseButtonController.SetIcon();
        Singleton<PlatformEvent>.Instance.analyticCataloryName = KeyAnalytics.CATA_GAMEPLAY;
        Singleton<PlatformEvent>.Instance.analyticActionName = KeyAnalytics.ACTI_RESUME;
        // The label is cleared because the singleton keeps field values between events.
        Singleton<PlatformEvent>.Instance.analyticLabelName = string.Empty;
        Singleton<PlatformEvent>.Instance.analyticEvent.Invoke();
    }

    /// <summary>
    /// Used on restart: unlike Close, it skips speed restore, sound, the pause icon and analytics.
    /// </summary>
    public void CloseWhenRestart() {
        base.Close();
        CloseAnimation();
    }

    public void OnClickConfirmYes() {
        // Cleared before either branch, so both quit and restart leave the game unpaused.
        GameData.Instance.IsPause = false;
        switch (confirmType) {
            case ConfirmType.QuitGame:
                Quit();
                break;
            case ConfirmType.RestartGame:
                Restart();
                break;
        }
        UISoundManager.Instance.PlayClick();
        Singleton<PlatformEvent>.Instance.analyticCataloryName = KeyAnalytics.CATA_GAMEPLAY;
        // confirmType still holds the choice made in ShowConfirm*, so the action name matches the
        // branch taken.
        Singleton<PlatformEvent>.Instance.analyticActionName = confirmType == ConfirmType.QuitGame ? KeyAnalytics.ACTI_QUIT_GAME : KeyAnalytics.ACTI_RESTART;
        Singleton<PlatformEvent>.Instance.analyticLabelName = KeyAnalytics.LABE_COMFIRM_YES;
        Singleton<PlatformEvent>.Instance.analyticEvent.Invoke();
    }

    public void OnClickConfirmNo() {
        // Goes back to the default view; confirmType keeps its value until the next ShowConfirm*
        // call.
        ShowNomal();
        UISoundManager.Instance.PlayClick();
        Singleton<PlatformEvent>.Instance.analyticCataloryName = KeyAnalytics.CATA_GAMEPLAY;
        Singleton<PlatformEvent>.Instance.analyticActionName = confirmType == ConfirmType.QuitGame ? KeyAnalytics.ACTI_QUIT_GAME : KeyAnalytics.ACTI_RESTART;
        Singleton<PlatformEvent>.Instance.analyticLabelName = KeyAnalytics.LABE_COMFIRM_NO;
        Singleton<PlatformEvent>.Instance.analyticEvent.Invoke();
    }

    public void ShowConfirmRestart() {
        confirmType = ConfirmType.RestartGame;
        ShowConfirm();
    }

    public void ShowConfirmQuit() {
        confirmType = ConfirmType.QuitGame;
        ShowConfirm();
    }

    void SetConfirmMessage() {
        switch (confirmType) {
            case ConfirmType.QuitGame:
                confirmMessage.text = ConfirmQuitMessage;
                break;
            case ConfirmType.RestartGame:
                confirmMessage.text = ConfirmRestartMessage;
                break;
        }
    }

    void OpenAnimation() {
        this.gameObject.SetActive(true);
    }

    void CloseAnimation() {
        this.gameObject.SetActive(false);
    }

    void Restart() {
        // The gameplay is reloaded before the popup is hidden.
        GameplayManager.Current.Reload();
        this.CloseWhenRestart();
    }

    void Quit() {
        // Game data is reset before the coroutine on this component loads the "worldmap" scene.
        GameData.Instance.ResetGameData();
        StartCoroutine(GameApplication.Instance.IELoadScene("worldmap"));
    }

    void ShowNomal() {
        nomalComponent.SetActive(true);
        confirmComponent.SetActive(false);
    }

    void ShowConfirm() {
        // The message is set from confirmType before the confirm view is shown.
        SetConfirmMessage();
        nomalComponent.SetActive(false);
        confirmComponent.SetActive(true);
    }
}
}
