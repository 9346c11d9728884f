using Parameter;
using UnityEngine;

namespace Gameplay
{
	/// <summary>
	/// Attack of a built tower: every reload it aims its gun at the nearest enemy between its
	/// minimum and maximum range (air enemies only for towers that attack air) and fires
	/// numberBulletInOneTurn bullets from SpawnBullet, fanned out by angleBetweenBullets.
	/// </summary>
	public class TowerAttackController : MonoBehaviour
	{
		public int numberBulletInOneTurn = 1;

		[SerializeField] private float angleBetweenBullets = 10f;

		private TowerController towerController;
		private float countTime;

		private void Awake ()
		{
			towerController = GetComponent<TowerController> ();
		}

		/// <summary>
		/// A tower just built fires as soon as an enemy is in range.
		/// </summary>
		private void OnEnable ()
		{
			countTime = float.MaxValue;
		}

		private void Update ()
		{
			countTime += Time.deltaTime * 1000f;
			if (countTime < towerController.tower.reload) {
				return;
			}

			EnemyController target = FindTarget ();
			if (target != null) {
				countTime = 0;
				Attack (target);
			}
		}

		private EnemyController FindTarget ()
		{
			Tower tower = towerController.tower;
			float rangeMax = tower.attackRangeMax / 100f;
			float rangeMin = tower.attackRangeMin / 100f;
			EnemyController target = null;
			float minDistance = float.MaxValue;
			foreach (EnemyController enemy in GameData.Instance.listActiveEnemy) {
				if (enemy.IsAir && !tower.isAirAttack) {
					continue;
				}
				float distance = Vector2.Distance (transform.position, enemy.transform.position);
				if (distance <= rangeMax && distance >= rangeMin && distance < minDistance) {
					minDistance = distance;
					target = enemy;
				}
			}
			return target;
		}

		private void Attack (EnemyController target)
		{
			Tower tower = towerController.tower;
			Transform gun = towerController.gun;
			MyTween.MyTween.MyTweenLookAtDirect2D (gun, target.transform.position);

			for (int i = 0; i < numberBulletInOneTurn; i++) {
				BulletController bullet = SpawnBullet.Current.Get (tower.id, tower.level);
				bullet.transform.position = gun.position;
				bullet.transform.rotation = gun.rotation;
				bullet.gameObject.SetActive (true);
				// A bullet aimed at an air enemy hits air enemies on contact, any other one ground
				// enemies.
				bullet.Init (towerController.GetFinalDamage (), tower.bulletSpeed, tower.attackRangeMax / 100f, tower.aoe / 100f,
					target, tower.slowPercent, tower.slowTime, target.IsAir);
				if (numberBulletInOneTurn > 1) {
					bullet.StartMove ((i - (numberBulletInOneTurn - 1) / 2f) * angleBetweenBullets);
				} else {
					bullet.StartMove ();
				}
			}
		}
	}
}
