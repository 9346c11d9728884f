/*
 * Offers rewarded video ads that grant coins or health, up to two ads per level load. A repeating
 * timer shows the gift box only while fewer than MAX_VIDEO_WATCH ads have been started, the device
 * has a connection and an ad is ready. Clicking the gift box opens the popup and pauses time.
 * ShowAds(int) records the reward type before starting the ad, and HandleShowResult pays that
 * reward only when the ad is Finished. Each reward turns its button off, and Init resets the
 * counters and buttons at start and on every gameplay reload.
 */
using UnityEngine.Advertisements;
using UnityEngine;
using UnityEngine.UI;
using Gameplay;

public class UnityAdsMannager : MonoBehaviour
{
    public const int MONEY_REWARD = 250;
    public const int LIFE_REWARD = 5;
    public const int MAX_VIDEO_WATCH = 2;

    string gameID;
    public Button giftBox;
    public Image videoPopUp;
    public Image getMoneyEnable, getMoneyDisable, getLifeEnable, getLifeDisable;
    public int watchedVideo;
    int typeReward;
    bool rewatchedMoney, rewatchedLife;


    void Start()
    {
        Init();
        // Polls every second, starting after one second, because ad readiness and connectivity can
        // change at any time.
        InvokeRepeating("ShowGiftBox", 1, 1);
        GameplayManager.Current.OnReload += Init;
    }

    public void Init()
    {
        watchedVideo = 0;
        rewatchedLife = false;
        SetStateGetMoneyButton(true);
        SetStateGetLifeButton(true);
        rewatchedMoney = false;
    }

    public void SetStateGetMoneyButton(bool state)
    {
        getMoneyEnable.gameObject.SetActive(state);
        getMoneyDisable.gameObject.SetActive(!state);
    }

    public void SetStateGetLifeButton(bool state)
    {
        getLifeEnable.gameObject.SetActive(state);
        getLifeDisable.gameObject.SetActive(!state);
    }

    public static bool InternetStatus()
    {
        return Application.internetReachability == NetworkReachability.NotReachable ? false : true;
    }

    public void ShowGiftBox()
    {
        // watchedVideo counts started ads, not finished ones, so a skipped ad still uses one of
        // the two.
        if (watchedVideo < MAX_VIDEO_WATCH && InternetStatus() && Advertisement.IsReady())
        {
            giftBox.gameObject.SetActive(true);
        }
            
        else
        {
            giftBox.gameObject.SetActive(false);
        }
            
    }

    public void OnClickGiftBox()
    {   
        videoPopUp.gameObject.SetActive(true);
        UISoundManager.Instance.PlayClick();
        // Pauses gameplay while the popup is open, and ClosePopup sets timeScale back to 1.
        Time.timeScale = 0;
    }

    public void ShowAds(int type)
    {   
        // && binds tighter than ||, so this is (type 1 and money unclaimed) or (type 2 and life
        // unclaimed), and any other type does nothing.
        if (type == 1 && !rewatchedMoney || type == 2 && !rewatchedLife)
        {
            typeReward = type;
            ShowAds();
        }
    }

    public void ShowAds()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show(gameID, options);
        // Counted when the ad is requested, before its result arrives.
        watchedVideo += 1;
    }

    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            // After the second finished ad the popup closes itself, since watchedVideo 2 >= 2.
            if (watchedVideo >= MAX_VIDEO_WATCH)
            {
                ClosePopup();
            }

            // Any typeReward other than 1 grants life.
            if (typeReward == 1)
            {
                AddMoney();
            }
            else
            {
                AddLife();
            }
        }
    }

    public void AddMoney()
    {
        GameData.Instance.Money += MONEY_REWARD;
        rewatchedMoney = true;
        SetStateGetMoneyButton(false);
    }

    public void AddLife()
    {
        GameData.Instance.CurrentHealth += LIFE_REWARD;
        SetStateGetLifeButton(false);
        rewatchedLife = true;
        GameplayManager.Current.UpdateHealth();
    }

    public void ClosePopup()
    {
        videoPopUp.gameObject.SetActive(false);
        UISoundManager.Instance.PlayClose();
        Time.timeScale = 1;
    }
}
