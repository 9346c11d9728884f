/*
 * A BulletController subclass whose own Start and Update are empty.
 */
using Gameplay;
using UnityEngine;
using DG.Tweening;

namespace Gameplay
{
	public class MinigunBulletController : BulletController
	{
		public MinigunBulletController()
		{
		}

		private void Start ()
		{
		}

		private void Update ()
		{
		}
	}
}
