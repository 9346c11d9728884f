/*
 * Shows health as a row of icons, one active icon per point, and makes the first dangerHeath icons
 * blink once health falls to that level.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Gameplay
{
	public class HeathsBarController : MonoBehaviour
	{

		public int heath;
		public List<GameObject> heathsItem;
		[SerializeField] private int dangerHeath = 5;

		private bool isAnimationRunning;

		[ContextMenu ("ShowHeath")]
		public void ShowHeath (int heath)
		{
			this.heath = heath;
			// isAnimationRunning keeps the looping fade from being started again while health
			// stays low.
			if (heath <= dangerHeath && !isAnimationRunning) {
				AnimationWarning ();
			}

			ShowHeath ();
		}

		private void AnimationWarning ()
		{
			for (int i = 0; i < dangerHeath; i++) {
				if (i < heath) {
					// Loops forever in yoyo; SetUpdate(true) makes the tween ignore timeScale, so
					// it keeps blinking while the game is paused.
					heathsItem [i].GetComponent<Image> ().DOFade (0, 0.5f).SetEase (Ease.InQuint).SetLoops (-1, LoopType.Yoyo).SetUpdate (true);
				}
			}

			isAnimationRunning = true;
		}

		void ShowHeath ()
		{
			// Clamps heath into 0..heathsItem.Count, so 12 health with 10 icons shows 10.
			if (heath > heathsItem.Count) {
				heath = heathsItem.Count;
			}
			if (heath < 0) {
				heath = 0;
			}

			for (int i = 0; i < heath; i++) {
				heathsItem [i].SetActive (true);
			}

			if (heath < heathsItem.Count) {
				for (int i = heath; i < heathsItem.Count; i++) {
					// The fade is killed before an icon is hidden so no tween is left on it.
					heathsItem [i].GetComponent<Image> ().DOKill ();
					heathsItem [i].SetActive (false);
				}
			}

			// Full health, or health above the danger level, stops the blinking and restores full
			// opacity.
			if (heath == heathsItem.Count || heath > dangerHeath) {
				foreach (GameObject item in heathsItem) {
					item.GetComponent<Image> ().DOKill ();
					item.GetComponent<Image> ().color = Color.white;
				}
				isAnimationRunning = false;
			}
		}

		[ContextMenu ("Add")]
		void Add ()
		{
			foreach (Transform item in transform) {
				heathsItem.Add (item.gameObject);
			}

		}
	}
}
