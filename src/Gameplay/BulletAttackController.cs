using DG.Tweening;
using UnityEngine;

namespace Gameplay
{
	/// <summary>
	/// Lasting attack of a bullet that stays where it lands: it damages its area every step until
	/// StopAttack, shrinking away during the last timeBeforeStop seconds.
	/// </summary>
	public class BulletAttackController : MonoBehaviour
	{
		private BulletController bulletController;
		private Vector3 startScale;

		private void Awake ()
		{
			bulletController = GetComponent<BulletController> ();
			startScale = transform.localScale;
		}

		public void StartAttack ()
		{
			transform.localScale = startScale;
			bulletController.StartDamageAoeInUpdate ();
		}

		public void AnimationStopAttack ()
		{
			transform.DOScale (Vector3.zero, bulletController.timeBeforeStop);
		}

		public void StopAttack ()
		{
			bulletController.StopDamageAoeInUpdate ();
			bulletController.ReturnPool ();
			transform.localScale = startScale;
		}
	}
}
