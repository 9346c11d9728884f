using UnityEngine;
using Middle;

public class TestSaveData : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        TestSaveSlot();
    }

    // Update is called once per frame
    void Update ()
    {
		
	}


    private void TestSaveSlot()
    {
    }
}
