/*
 * Plays a special weapon through inspector events and returns it to its pool. Play fires the play
 * event and can schedule Stop and ReturnPool by timer. ReturnPool deactivates the object and
 * clears isPlay, so the next activation plays it again through OnEnable.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Gameplay
{
	public class SpecialWeaponController : MonoBehaviour
	{
		public float delayTimeAutoReturnPool;

		public float delayTimeAutoStop;

		[SerializeField]
		private UnityEvent play;

		[SerializeField]
		private UnityEvent stop;

		[SerializeField]
		private UnityEvent returnPool;

		private bool isStop;

		private bool isPlay;

		private bool isReturnPool;

		public void OnEnable()
		{
			if (!isPlay)
			{
				Play();
			}
		}

		public void Play()
		{
			play.Invoke();
			isPlay = true;
			isStop = false;
			isReturnPool = false;
			if (delayTimeAutoStop > 0f)
			{
				// Schedules by method name, so renaming Stop or ReturnPool silently breaks the
				// timers; a delay of zero or less schedules nothing.
				Invoke("Stop", delayTimeAutoStop);
			}
			if (delayTimeAutoReturnPool > 0f)
			{
				Invoke("ReturnPool", delayTimeAutoReturnPool);
			}
		}

		public void Stop()
		{
			stop.Invoke();
			isPlay = false;
			isStop = true;
			isReturnPool = false;
		}

		public void ReturnPool()
		{
			returnPool.Invoke();
			isPlay = false;
			isStop = false;
			isReturnPool = true;
			gameObject.SetActive(false);
		}
	}
}
