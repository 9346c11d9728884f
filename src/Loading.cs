using System.Collections;
using UnityEngine;

/// <summary>
/// Drives the loading screen and is kept across scene loads. The screen itself belongs to each
/// scene: it is the object of LoadingController.Current's progress text, which counts up to 100%
/// over timeShow seconds.
/// </summary>
public class Loading : SingletonMonoBehaviour<Loading>
{
    public float timeShow = 1f;

    private bool isCounting;
    private float countTime;

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    private void Update()
    {
        if (!isCounting)
            return;

        countTime += Time.unscaledDeltaTime;
        SetProgress();
        if (countTime >= timeShow)
            isCounting = false;
    }

    public void ShowLoading()
    {
        isCounting = true;
        countTime = 0;
        LoadingController.Current.progress.gameObject.SetActive(true);
        SetProgress();
    }

    public void HideLoading()
    {
        isCounting = false;
        LoadingController.Current.progress.gameObject.SetActive(false);
    }

    /// <summary>
    /// Restarts the battle in place: the game is reset behind the loading screen and shown again
    /// after timeShow seconds.
    /// </summary>
    public void Reload()
    {
        StartCoroutine(IEReload());
    }

    private IEnumerator IEReload()
    {
        ShowLoading();
        Gameplay.GameplayManager.Current.StartReload();
        yield return new WaitForSeconds(timeShow);
        Gameplay.GameplayManager.Current.ShowAfterReload();
        HideLoading();
    }

    private void SetProgress()
    {
        int percent = Mathf.Min(100, Mathf.RoundToInt(100 * countTime / timeShow));
        LoadingController.Current.progress.text = percent + "%";
    }
}
