/*
 * Every frame overwrites the gameplay money with this inspector value, which defaults to 100.
 */
using UnityEngine;

public class TestChooseTower : MonoBehaviour
{
    public int money = 100;
	void Start ()
    {
		
	}

    void Update()
    {
        UpdateSetMoney();
    }

    private void UpdateSetMoney()
    {
        Gameplay.GameData.Instance.Money = money;
    }
}
