/*
 * On Awake, TestConfigMono copies its three inspector unlock flags into the plain TestConfig
 * singleton. Until then, or when no such component exists, every TestConfig flag stays false.
 */
using UnityEngine;
using GeneralVariable;

public class TestConfig : Singleton<TestConfig>
{
    public bool UnlockAllMaps { set; get; }
    public bool UnlockAllTowers { set; get; }
    public bool UnlockAllWeapons { set; get; }
}

public class TestConfigMono : SingletonMonoBehaviour<TestConfigMono>
{
    [SerializeField]
    private bool unlockAllMaps = false;
    [SerializeField]
    private bool unlockAllTowers = false;
    [SerializeField]
    private bool unlockAllWeapons = false;

    public void Awake()
    {
        TestConfig.Instance.UnlockAllMaps = unlockAllMaps;
        TestConfig.Instance.UnlockAllTowers = unlockAllTowers;
        TestConfig.Instance.UnlockAllWeapons = unlockAllWeapons;
    }
}
