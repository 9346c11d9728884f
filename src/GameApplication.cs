/*
 * Lazily created singleton that wraps Unity scene loading. IELoadScene is a coroutine that shows
 * the Loading overlay and waits its configured time before switching scenes, while LoadScene
 * switches at once and LoadGameplayScene loads the gameplay scene asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using Gameplay;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class GameApplication
{
    private static GameApplication instance;
    private string gamePlay = "gameplay";
  
    public static GameApplication Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameApplication();
            }

            return instance;
        }
    }

    public IEnumerator IELoadScene(string levelName)
    {
        // Time scale goes back to 1 first because WaitForSeconds uses scaled time, so a paused
        // game at 0 would never finish the wait.
        Time.timeScale = 1;
        Loading.Instance.ShowLoading();
        yield return new WaitForSeconds(Loading.Instance.timeShow);
       
        Application.LoadLevel(levelName);
    }

    public void LoadScene(string levelName)
    {
        Application.LoadLevel(levelName);
    }

    public void ReloadCurrentScene()
    {
        Loading.Instance.Reload();
    }

    public IEnumerator LoadGameplayScene(int mapId)
    {
        float maxProgress = 321;
        float progressHeight = 15;
        AsyncOperation operation = Application.LoadLevelAsync(gamePlay);
        while (!operation.isDone)
        {
            // Yielding a plain bool makes the coroutine wait one frame per loop until the async
            // load completes.
            yield return operation.isDone;
        }
    }
}
