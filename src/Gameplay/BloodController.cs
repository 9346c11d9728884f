/*
 * Destroys its own game object timeLife seconds after Start runs.
 */
using Gameplay;
using UnityEngine;
using DG.Tweening;

namespace Gameplay
{
	public class BloodController : MonoBehaviour
	{
		public float timeLife;

		public BloodController()
		{
		}

		private void Start ()
		{
			Destroy (gameObject, timeLife);
		}
	}
}
