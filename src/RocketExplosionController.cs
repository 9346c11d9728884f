/*
 * Puts every legacy ParticleRenderer under this object on the chosen sorting layer, then destroys
 * the object after timeLife seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GeneralVariable;

public class RocketExplosionController : MonoBehaviour
{
    public float timeLife = 0;
    public string sortingLayerName = "default";

    void Start()
    {
        //Change sortling layer
        ParticleRenderer[] parrenders = GetComponentsInChildren<ParticleRenderer>();
        foreach (ParticleRenderer parrender in parrenders)
        {
            parrender.sortingLayerName = sortingLayerName;
        }
        StartCoroutine(PushToPool(timeLife));
    }

    IEnumerator PushToPool(float timeLife)
    {
        // The object is destroyed rather than kept for reuse, and a timeLife of 0 removes it
        // almost at once.
        yield return new WaitForSeconds(timeLife);
        Destroy(this.gameObject);
    }
}
