/*
 * Toggles a start-wave button's two circle images between an active look, playing their DOTween
 * animations at full opacity, and an idle look, paused at half opacity.
 */
using Gameplay;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace Gameplay
{
	public class CycleBoundStartWaveButtonController : MonoBehaviour
	{
		public Image circle1;
		public Image circle2;

		public CycleBoundStartWaveButtonController()
		{
		}

		public void Play ()
		{
			circle1.GetComponent<DOTweenAnimation> ().DOPlay ();
			circle2.GetComponent<DOTweenAnimation> ().DOPlay ();
			circle1.color = new Color (1, 1, 1, 1);
			circle2.color = new Color (1, 1, 1, 1);
		}

		public void Stop ()
		{
			circle1.GetComponent<DOTweenAnimation> ().DOPause ();
			circle2.GetComponent<DOTweenAnimation> ().DOPause ();
			circle1.color = new Color (1, 1, 1, 0.5f);
			circle2.color = new Color (1, 1, 1, 0.5f);
		}
	}
}
