/*
 * Logs game data read from shared singletons: config flags, tower unlock status, map info and star
 * values. Start runs only PrintStar.
 */
using UnityEngine;
using Middle;
using Parameter;

public class TestReadData : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        // Invoke finds the method by its string name, so renaming PrintStar breaks this call
        // without any compile error.
        Invoke( "PrintStar", 0f );
    }

    void PrintUnitParameter()
    {
        int level = 2;
        int typeLevel = 5;
    }

    void PrintConfigData()
    {
        Debug.Log("Sound: " + Config.Instance.Sound);
        Debug.Log("Music: " + Config.Instance.Music);
        Debug.Log("BlockAds: " + Config.Instance.BlockAds);
    }

    void PrintUserData()
    {
        // The tower count is read once, before the loop starts.
        for (int i = 0, dataSize = UserData.Instance.GetTowerCount(); i < dataSize ; i++)
        {
            Debug.Log("Tower " + i + ": " + UserData.Instance.GetTowerUnlockStatus(i));
        }
    }

    void PrintWorldMap()
    {
        // Reads maps 0 through 9 and calls GetMapInfo twice for each map.
        for (int i = 0; i < 10 ; i++)
        {
            Debug.Log("name: " + WorldMapParameter.Instance.GetMapInfo(i).name);
            Debug.Log("desc: " + WorldMapParameter.Instance.GetMapInfo(i).description);
        }
    }

    void PrintStar()
    {
        Debug.Log( "star: " + StarParameter.Instance.GetStar(2,96));
    }
}
