/*
 * On click, it first tries a page link through a custom app URL scheme. After 0.5 seconds it falls
 * back to a web URL, unless the app lost focus in the meantime. It also reports an analytics
 * event.
 */
using UnityEngine;

namespace WorldMap
{
	public class FacebookButtonController : ButtonController
	{
		/// <summary>
		/// Cleared before the first URL opens and set when focus is lost, so OpenURLBrowzer skips
		/// the web link in that case.
		/// </summary>
		private bool isLeaveApp;

		public override void OnClick ()
		{
			base.OnClick ();
			OpenFacebookPage ();
			UISoundManager.Instance.PlayClick ();

			Singleton<PlatformEvent>.Instance.analyticCataloryName = KeyAnalytics.CATA_MENU_BUTTON;
			Singleton<PlatformEvent>.Instance.analyticActionName = KeyAnalytics.ACTI_CLICK_BUTTON;
			Singleton<PlatformEvent>.Instance.analyticLabelName = KeyAnalytics.LABE_FACEBOOK_BUTTON;
			Singleton<PlatformEvent>.Instance.analyticEvent.Invoke ();
		}

		private void OpenFacebookPage ()
		{
			isLeaveApp = false;
			Application.OpenURL ("fb://page/100000000000001");
			// Invoke finds the method by its name string, so renaming OpenURLBrowzer silently
			// breaks the fallback.
			Invoke ("OpenURLBrowzer", 0.5f);
		}

		public void OnApplicationFocus (bool focus)
		{
			if (!focus) {
				isLeaveApp = true;
			}

			print ("isLeaveApp = " + isLeaveApp);
		}

		private void OpenURLBrowzer ()
		{
			if (!isLeaveApp) {
				Application.OpenURL ("http://facebook.com/100000000000001");
			}
		}
	}
}
