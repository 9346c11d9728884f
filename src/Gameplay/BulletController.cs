/*
 * Runs one pooled projectile. A spawner hands it out and Init loads its combat stats and target.
 * BulletMoveController flies it and calls OnMoveToPosition on arrival, and trigger contacts with
 * objects tagged "enemy" go through AttackEnemy. Damage goes either to a single enemy or, when aoe
 * is above zero, to every active enemy within aoe of the bullet. ReturnPool clears the stats and
 * hands the bullet back to SpawnBullet, which marks it inPool so the trigger callbacks ignore it
 * until it is taken out again.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;
using GeneralVariable;

namespace Gameplay
{
	public class BulletController : MonoBehaviour
	{
		/// <summary>
		/// Parsed from the object's name in Start and used as the pool key when the bullet is
		/// pushed back or removed.
		/// </summary>
		public int id;
		public int level;

		public bool randomPosExplosion = true;

		private string prefix = "bullet_";
		
		public int damage;
		public float speed;
		public float distance;
		public float range;
		public float aoe;
		public EnemyController target;
		
		public bool invisible;
		public bool trueTarget;

		public int speedPercent;
		public int slowEnemyTime;

		/// <summary>
		/// Length of the attack phase after arrival; zero means the bullet returns to the pool
		/// right after hitting.
		/// </summary>
		public float timeAttack;
		public float timeBeforeStop;

		private BulletAttackController _bulletAttackController;
		protected BulletAttackController bulletAttackController
		{
			get {
				if (null == _bulletAttackController)
				{
					_bulletAttackController = GetComponent<BulletAttackController>();
				}

				return _bulletAttackController;
			}
		}

		public bool inPool;
		public bool canAttackAir;
		public bool hasExplosion;
		public bool isDamageWhenInit;
		public float delayTimeAutoReturnPool;
		public float timeBeforeReturnPool;
		private bool isAttackingAirEnemy;
		private bool isDamageAoeInUpdate;
		private float countTime;
		[SerializeField]
		private float stepUpdateCauseDamage = 1f;

		private float lifeTime = 60f; // after 60s bullet will be destroy;

		private void Init(int damage, float speed, float range, float aoe)
		{
			this.damage = damage;
			this.speed = speed;
			this.range = range;
			this.aoe = aoe;
		}
		
		/// <summary>
		/// Must run before StartMove, because BulletMoveController reads speed, range and target
		/// from these fields.
		/// </summary>
		public void Init(int damage, float speed, float range, float aoe, EnemyController target,
			int percentSpeedEnemy, int slowTimeEnemy, bool canAttackAir)
		{
			Init(damage, speed, range, aoe);
			this.speedPercent = percentSpeedEnemy;
			this.slowEnemyTime = slowTimeEnemy;
			this.canAttackAir = canAttackAir;
			this.target = target;

			// A damage-on-init bullet hits its target at once; Awake disabled its collider, so a
			// trigger cannot hit again before the move completes.
			if (isDamageWhenInit)
			{
				DamageWithoutAOE(this.target);
			}

			// Schedules self-return: a delay of 3 and a timeBeforeReturnPool of 0.5 fire
			// eventBeforeReturnPool at 2.5 s and ReturnPool at 3 s. The slow time passed in is
			// replaced by 1200 here.
			if (0 < this.delayTimeAutoReturnPool)
			{
				slowEnemyTime = 1200;
				Invoke("ReturnPool", delayTimeAutoReturnPool);
				if (timeBeforeReturnPool < delayTimeAutoReturnPool)
				{
					Invoke("BeforeReturnPool", delayTimeAutoReturnPool - timeBeforeReturnPool);
				}
			}

			eventInit.Invoke();
		}

		private void BeforeReturnPool()
		{
			eventBeforeReturnPool.Invoke();
		}
		
		public void Awake()
		{
			if (invisible && GetComponent<SpriteRenderer>())
			{
				GetComponent<SpriteRenderer>().enabled = false;
			}

			if (isDamageWhenInit && transform.GetComponent<Collider2D>())
			{
				transform.GetComponent<Collider2D>().enabled = false;
			}
		}
		
		public void OnDrawGizmosSelected()
		{
		}
		
		// Use this for initialization
		private void Start()
		{
			GetIdLevelFolowName();
		}

		public UnityEvent eventInit;
		public UnityEvent eventBeforeReturnPool;
		public UnityEvent eventReturnPool;
		
		// Update is called once per frame
		private void Update()
		{
			countTime += Time.deltaTime;
			// countTime grows every frame but only causes damage while StartDamageAoeInUpdate has
			// set the flag; with the default step of 1 that is one area hit per second.
			if (isDamageAoeInUpdate && stepUpdateCauseDamage <= countTime)
			{
				DamageAoe();
				countTime = 0;
			}
		}

		/// <summary>
		/// Expects names like "bullet_3_2(Clone)": the prefix is cut, id is the text before the
		/// first underscore (3), and level is the single character after it (2), so level is read
		/// as one digit only.
		/// </summary>
		private void GetIdLevelFolowName()
		{
			string name = this.gameObject.name;
			string idAndLevel = name.Substring(prefix.Length);
			int separator = idAndLevel.IndexOf("_");
			id = int.Parse(idAndLevel.Substring(0, separator));
			level = int.Parse(idAndLevel.Substring(separator + 1, 1));
		}

		private void OnTriggerEnter2D(Collider2D coll)
		{
			if (inPool)
			{
				return;
			}

			if (coll.tag == "enemy")
			{
				EnemyController enemy = coll.gameObject.GetComponent<EnemyController>();
				// With trueTarget set, contact with any enemy other than the assigned target is
				// ignored.
				if (trueTarget && enemy != target)
				{
					return;
				}

				if (canAttackAir != enemy.IsAir)
				{
					return;
				}
				
				// Only air-capable bullets record the enemy's air state, and AttackEnemy then
				// requires that same state before it deals damage.
				if (canAttackAir) {
					isAttackingAirEnemy = enemy.IsAir;
				}
				AttackEnemy (enemy);
			}
		}

		public void OnTriggerStay2D(Collider2D coll)
		{
			if (inPool)
			{
				return;
			}
			
			if (coll.tag == "enemy")
			{
				// One counter is shared by every enemy staying in the trigger, so together they
				// get about one attack per second of accumulated stay time, not one each.
				counterTimeDamage += Time.deltaTime;
				if (counterTimeDamage > 1f) {
					counterTimeDamage = 0;
					EnemyController enemy = coll.gameObject.GetComponent<EnemyController> ();
					if (canAttackAir != enemy.IsAir)
					{
						return;
					}
					if (trueTarget && enemy != target)
					{
						return;
					}
					
					AttackEnemy (enemy);
				}
				
				if (50f < counterTimeDamage) {
					counterTimeDamage = 0;
				}
			}
		}

		private float counterTimeDamage;

		private void AttackEnemy(EnemyController enemy)
		{
			// isAttackingAirEnemy stays false unless it was set on trigger enter, so a bullet that
			// never recorded an air hit damages only ground enemies here.
			if (enemy != null && isAttackingAirEnemy == enemy.IsAir)
			{
				if (0 < aoe)
				{
					Damage();
				}
				else
				{
					DamageWithoutAOE(enemy);
				}
			}

			// Invisible bullets and bullets with an attack phase stay alive after a hit; all
			// others go back to the pool at once.
			if (timeAttack == 0 && !invisible)
			{
				ReturnPool();
			}
		}

		private void OnHide()
		{
			this.damage = 0;
			this.speed = 0;
			this.distance = 0;
			this.range = 0;
			this.aoe = 0;
			this.target = null;
		}
		
		public void StartMove()
		{
			GetComponent<BulletMoveController>().StartMove();
		}
		
		public void StartMove(float startRotation)
		{
			GetComponent<BulletMoveController>().StartMove(startRotation);
		}
		
		public void ReturnPool()
		{
			// Cancels a pending auto-return and its before-return event so neither can fire after
			// this bullet is reused.
			CancelInvoke("ReturnPool");
			CancelInvoke("BeforeReturnPool");
			// Zeroing the stats and target keeps a pooled bullet from carrying them into its next
			// Init.
			OnHide();
			SpawnBullet.Current.Push(this, id, level);
			this.eventReturnPool.Invoke();
		}

		private void StartAttack()
		{
			this.bulletAttackController.StartAttack();
		}
		
		private void StopAttack()
		{
			this.bulletAttackController.StopAttack();
		}

		private void AnimationStopAttack()
		{
			this.bulletAttackController.AnimationStopAttack();
		}
		
		public void OnMoveToPosition()
		{
			// Arrival always deals area damage. After that the bullet either returns now or runs
			// its attack phase; with timeAttack 2 and timeBeforeStop 0.5, the animation stops at
			// 1.5 s and the attack at 2 s.
			Damage();
			if (timeAttack == 0)
			{
				ReturnPool();
			}
			else
			{
				StartAttack();
				Invoke("AnimationStopAttack", timeAttack - timeBeforeStop);
				Invoke("StopAttack", timeAttack);
			}
		}
		
		private void Damage()
		{
			ExplosionNoTaget();
			DamageAoe();
		}
		
		private void DamageAoe()
		{
			// Air enemies are skipped unless canAttackAir is set, and distance is measured from
			// the bullet, not from the target.
			foreach (EnemyController enemy in GameData.Instance.listActiveEnemy)
			{
				if (enemy.IsAir && !canAttackAir)
				{
					continue;
				}

				if (Distance(enemy.gameObject) <= aoe)
				{
					enemy.DecreaseHealth(damage, speedPercent, slowEnemyTime);
				}
			}
		}
		
		public void ExplosionNoTaget()
		{
			if (hasExplosion)
			{
				Vector3 posExpl = transform.position;
				
				// apply a small random position explosion offset 
				GameObject explosion = SpawnBulletExplosionController.Instance.GetExplosion(id);
				// The explosion lands at the bullet's position unless the target is still active
				// and randomPosExplosion is on; then it lands at the target, offset by up to 0.1
				// on x and y.
				if (target != null && target.gameObject.activeSelf)
				{
					Vector3 targetPos = this.transform.position;
					targetPos = target.transform.position;
					if (randomPosExplosion)
					{
						posExpl = targetPos + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), 0);
					}
				}

				explosion.transform.position = posExpl;
			}
		}

		private void DamageWithoutAOE(EnemyController enemy)
		{
			ExplosionInTarget();
			enemy.DecreaseHealth(damage, speedPercent, slowEnemyTime);
		}

		private void ExplosionInTarget()
		{
			if (hasExplosion)
			{
				Vector3 posExpl = transform.position;
				// When the target is gone or inactive, this falls back to ExplosionNoTaget, which
				// places the effect at the bullet.
				if (target != null && target.gameObject.activeSelf)
				{
					posExpl = target.transform.position;
					if (randomPosExplosion)
					{
						posExpl += new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), 0);
					}
					
					GameObject explosion = SpawnBulletExplosionController.Instance.GetExplosion(id);
					explosion.transform.position = posExpl;
				}
				else
				{
					ExplosionNoTaget();
				}
			}
		}
		
		private float Distance(GameObject enemy)
		{
			// A missing object gets 1000, which puts it outside any aoe below that.
			float dist = 1000f;
			if (enemy != null)
			{
				dist = Vector3.Distance(this.transform.position, enemy.transform.position);
			}
			return dist;
		}

		public void StartDamageAoeInUpdate()
		{
			isDamageAoeInUpdate = true;
		}

		public void StopDamageAoeInUpdate()
		{
			isDamageAoeInUpdate = false;
		}

		/// <summary>
		/// SpawnBullet starts this when the bullet enters the pool and cancels it through
		/// StopAutoDestroy when the bullet is taken out.
		/// </summary>
		public void StartAutoDestroy()
		{
			Invoke("DestroyMe", this.lifeTime);
		}

		public void StopAutoDestroy()
		{
			CancelInvoke("DestroyMe");
		}

		public void DestroyMe()
		{
			// The bullet is dropped from the pool lists and tempList before its object is
			// destroyed.
			SpawnBullet.Current.Remove(this);
			Destroy(gameObject);
		}
	}
}
