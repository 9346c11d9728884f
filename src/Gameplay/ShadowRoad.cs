using UnityEngine;

namespace Gameplay
{
	/// <summary>
	/// Shows a road before the next wave comes along it. A road of flying enemies shows only when
	/// the wave has some. Roads start shown, for the first wave.
	/// </summary>
	public class ShadowRoad : MonoBehaviour
	{
		public bool isFlyRoad;

		private void Start ()
		{
			Run (true);
		}

		public void Run (bool haveFlyEnemy)
		{
			gameObject.SetActive (!isFlyRoad || haveFlyEnemy);
		}

		public void Hide ()
		{
			gameObject.SetActive (false);
		}
	}
}
