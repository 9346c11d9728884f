/*
 * Plays one or two randomly picked effect objects at random positions and angles, restarting each
 * one's animation; GetEffects schedules PlayEffect by name after a random delay of 1 to 4 seconds.
 */
using UnityEngine;


namespace Gameplay
{
    public class EndGameEffectsController : MonoBehaviour
    {
        public GameObject[] listEffects;
        private bool started = false;
        private float countTime;
        private float timeDelay = 1.5f;
       public void Update()
        {
                   }

        public void RandomEffect()
        {
            started = true;
        }

        private void GetEffects()
        {
            Invoke("PlayEffect",  Random.Range(1f, 4f));
        }


        private void PlayEffect()
        {

            // Random.Range with integers excludes the maximum, so this gives 1 or 2.
            int countEffect = Random.Range(1, 3);

            for (int i = 0; i < countEffect; i++)
            {
                // The same effect can be picked twice, in which case it is just moved and
                // restarted again.
                GameObject effect = listEffects[Random.Range(0, listEffects.Length)];
                effect.transform.localScale = Vector3.one;
                effect.transform.localPosition =    new Vector3( Random.Range(-300f, 300f), Random.Range(-100f, 300f), 0);
                effect.transform.eulerAngles = new Vector3(0, 0, Random.Range(0f, 360f));
                effect.GetComponent<UnityAnimation>().Stop();
                effect.GetComponent<UnityAnimation>().Play();
            }


        }
    }
}
