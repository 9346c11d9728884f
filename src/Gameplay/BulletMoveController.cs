/*
 * Moves a bullet according to its serialized MoveType after StartMove copies speed, range and
 * target from the BulletController. Arrival is reported through OnMoveComplete, which calls
 * BulletController.OnMoveToPosition. Every per-frame mode translates along local down, so the
 * bullet's down side is the side that faces its target. MoveToPositionAndExplosion has no
 * per-frame case; an iTween move started in StartMove drives it instead.
 */
using UnityEngine;

namespace Gameplay
{
	[RequireComponent(typeof(BulletController))]
	[RequireComponent(typeof(BulletSoundController))]
	public class BulletMoveController : MonoBehaviour
	{
		private float speed;
		private float distance;
		private float range;
		private Transform target;
		private BulletController bulletController;
		private BulletSoundController bulletSoundController;
		private Vector3 targetStartPos;
		private Vector3 targetLastPos;
		private bool active;

		[SerializeField]
		private bool lookAtTarget = true;
		[SerializeField]
		private float lookAtVelocity = 2;
		[SerializeField]
		private MoveType moveType;


		public void Awake()
		{
			this.bulletController = GetComponent<BulletController>();
			this.bulletSoundController = GetComponent<BulletSoundController>();
		}

		private void Update()
		{
			if (!this.gameObject.activeSelf)
			{
				return;
			}

			if (active)
			{
				switch (this.moveType)
				{
					case MoveType.MoveToPosition:
						UpdateBulletMoveToPosition();
						break;
					case MoveType.MoveFolowTarget:
						UpdateBulletMoveFolowTarget();
						break;
					case MoveType.MoveToMaxRange:
						UpdateBulletMoveToStraight();
						break;
				}
				
			}
		}

		public void StartMove()
		{
			// Needs a non-null target. The start position is captured once for MoveToPosition,
			// while targetLastPos is refreshed each frame when following.
			this.target = this.bulletController.target.transform;
			targetLastPos = target.position;
			this.speed = bulletController.speed;
			this.distance = 0;
			this.range = bulletController.range;
			active = true;
			
			// rotate the bulletPrefab to target follows X, Y
			if (lookAtTarget)
			{
				MyTween.MyTween.MyTweenLookAtDirect2D(this.transform, (Vector2)target.position);
			}

			this.targetStartPos = target.position;

			if (MoveType.MoveToPositionAndExplosion == this.moveType)
			{
				MoveToPositionAndExplosion();
			}

			this.bulletSoundController.PlayAttackEfx();
		}

		public void StartMove(float startRotation)
		{
			this.transform.eulerAngles += new Vector3(0, 0, startRotation);
			StartMove();
		}
		
		private void MoveToPositionAndExplosion()
		{
			iTween.MoveTo(this.gameObject, iTween.Hash(iTweenKey.MoveTo.position, target.position, iTweenKey.MoveTo.speed, this.speed,
			                                           iTweenKey.MoveTo.easetype, iTween.EaseType.linear,
			                                           iTweenKey.MoveTo.oncompletetarget, gameObject, iTweenKey.MoveTo.oncomplete, "OnMoveComplete"));
		}

		private void MoveFolowTarget()
		{
			
		}
		/// <summary>
		/// Keeps heading for the target's last active position, so a deactivated target is still
		/// flown to. The arrival distance scales with timeScale, for example 0.6 units at double
		/// speed.
		/// </summary>
		private void UpdateBulletMoveFolowTarget()
		{
			if (target != null)
			{
				if (target.gameObject.activeSelf)
				{
					targetLastPos = target.position;
				}
			}
			else
			{
				if (targetLastPos == Vector3.zero)
				{
					this.OnMoveComplete();
				}
			}
			
			MyTween.MyTween.MyTweenLookAtDirect2D(this.transform, (Vector2)targetLastPos);
			transform.Translate(Vector3.down * Time.deltaTime * speed);
			if (0.3f * Time.timeScale > Vector3.Distance(this.transform.position, targetLastPos))
			{
				this.OnMoveComplete();
			}
			
		}

		private void UpdateBulletMoveToStraight()
		{
			this.transform.Translate(Vector3.down * Time.deltaTime * speed);
			UpdateRemoveWhenTargetOutOfRange();
		}

		/// <summary>
		/// Returns the bullet once the distance travelled exceeds range; at speed 5 and range 10
		/// that is after about 2 s.
		/// </summary>
		private void UpdateRemoveWhenTargetOutOfRange()
		{
			distance += Time.deltaTime * speed;
			if (distance > bulletController.range)
			{
				this.bulletController.ReturnPool();
			}
		}
		
		private void UpdateBulletMoveToPosition()
		{
			transform.Translate(Vector3.down * Time.deltaTime * speed);
			distance += Time.deltaTime * speed;
			
			// Turns gradually toward the start position at lookAtVelocity, so the bullet curves
			// instead of snapping.
			LookAtPos(this.targetStartPos, this.lookAtVelocity);
			
			if ((0.3f) > Vector3.Distance(this.transform.position, this.targetStartPos))
			{
				OnMoveComplete();
			}
		}

		private void OnMoveComplete()
		{
			// Re-enables the collider that BulletController.Awake disables for damage-on-init
			// bullets.
			if (this.gameObject.GetComponent<Collider2D>())
			{
				gameObject.GetComponent<Collider2D>().enabled = true;
			}
			bulletController.OnMoveToPosition();
			// Killing the tweens after OnMoveToPosition stops any iTween or DOTween move from
			// driving a bullet that may already be pooled.
			DG.Tweening.ShortcutExtensions.DOKill(transform, false);
			iTween.Stop(gameObject);
		}

		private void LookAtPos(Vector3 posToLook, float speed = 3.1254f)
		{
			Vector3 vectorToTarget = posToLook - transform.position;
			// Adding 90 degrees makes local down point at the target. For a target straight to the
			// right, Atan2 gives 0 and the rotation is 90, which maps local down to +x.
			float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x)*Mathf.Rad2Deg + 90f;
			Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
			transform.rotation = Quaternion.Slerp(transform.rotation, q, Time.deltaTime * speed);
		}

		public enum MoveType
		{
			MoveToPosition = 0,
			MoveFolowTarget = 1,
			
			MoveToMaxRange = 2,
			MoveToPositionAndExplosion = 3,
		}

		public void OnDisable()
		{
			DG.Tweening.ShortcutExtensions.DOKill(transform, false);
			iTween.Stop(gameObject);
			// Resetting distance here means a bullet reused from the pool starts its range count
			// at zero.
			distance = 0;
		}

	}
}
