/*
 * Slides a menu button off to the right and back with DOTween. On click it opens the credit popup,
 * plays the click sound and reports an analytics event.
 */
using UnityEngine;
using DG.Tweening;

namespace WorldMap
{
	public class CreditButtonController : ButtonController
	{
		private Vector3 startPosition;

		private void Start ()
		{
			// Resting local position, captured once so that MoveIn returns here and MoveOut
			// offsets from it.
			startPosition = transform.localPosition;
		}

		public override void MoveOut ()
		{
			base.MoveOut ();
			// Killing running tweens first stops a half-finished MoveIn from fighting this move.
			transform.DOKill ();
			transform.DOLocalMove (startPosition + new Vector3 (500, 0, 0), 0.5f);
		}

		public override void MoveIn ()
		{
			base.MoveIn ();
			transform.DOKill ();
			transform.DOLocalMove (startPosition, 0.5f);
		}

		public override void OnClick ()
		{
			base.OnClick ();
			SingletonMonoBehaviour<UIRootController>.Instance.creditPopupController.Open ();
			UISoundManager.Instance.PlayClick ();

			// The three fields are assigned before the event is invoked, so they carry this
			// button's values when it fires.
			Singleton<PlatformEvent>.Instance.analyticCataloryName = KeyAnalytics.CATA_MENU_BUTTON;
			Singleton<PlatformEvent>.Instance.analyticActionName = KeyAnalytics.ACTI_CLICK_BUTTON;
			Singleton<PlatformEvent>.Instance.analyticLabelName = KeyAnalytics.LABE_CREDIT_BUTTON;
			Singleton<PlatformEvent>.Instance.analyticEvent.Invoke ();
		}
	}
}
