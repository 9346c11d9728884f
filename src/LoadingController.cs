/*
 * Exposes a progress Text through Current, which Awake sets to the latest instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingController : MonoBehaviour
{
    public Text progress;

    public static LoadingController Current { get; set; }

    private void Awake()
    {
        Current = this;
    }
}
