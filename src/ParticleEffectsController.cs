using UnityEngine;

public class ParticleEffectsController : EffectsController
{
    protected ParticleSystem parSystem;
    // Use this for initialization
    void Awake()
    {
        // Cached once in Awake; Update assumes a ParticleSystem sits on the same GameObject.
        parSystem = GetComponent<ParticleSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        // IsAlive is false once every particle, including those of child systems, has died, so
        // Stop runs only after the last particle fades.
        if (!parSystem.IsAlive())
        {
            Stop();
        }
    }
}
