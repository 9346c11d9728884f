using Middle;
using UnityEngine;

namespace Gameplay
{
	/// <summary>
	/// Sounds of the enemies: death, the boss voice near death and the boss arrival. Silent while
	/// the sound setting is off.
	/// </summary>
	public class EnemySoundManager : MonoBehaviour
	{
		public AudioSource[] deadEfx;

		public AudioSource bossDeadEfx;

		public AudioSource bossDeathVoice;

		public AudioSource bossSpawn;

		public static EnemySoundManager Current { get; set; }

		private void Awake ()
		{
			Current = this;
		}

		public void PlayDeadEfx (bool isBoss)
		{
			if (isBoss) {
				Play (bossDeadEfx);
			} else if (deadEfx.Length > 0) {
				Play (deadEfx [Random.Range (0, deadEfx.Length)]);
			}
		}

		public void BossDeathVoice ()
		{
			Play (bossDeathVoice);
		}

		public void BossSpawn (bool isBoss)
		{
			if (isBoss) {
				Play (bossSpawn);
			}
		}

		private void Play (AudioSource audioSource)
		{
			if (audioSource && MiddleDelivery.Instance.Sound) {
				audioSource.Play ();
			}
		}
	}
}
