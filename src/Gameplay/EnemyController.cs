/*
 * Drives one pooled enemy along a DOTween path. StartRun loads its stats, picks a random line for
 * the gate and starts a path tween whose duration comes from path length and speed. Each frame,
 * Update checks health, checks arrival at the last waypoint, and eases the tween's timeScale
 * toward the current slow target. Death pays the enemy's value and spawns an explosion, while
 * arrival costs the player health. Both remove the enemy from the active list and return it to the
 * pool, which also schedules destruction after lifeTime seconds.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using Parameter;
using UnityEngine.Assertions;

namespace Gameplay{
	public class EnemyController : MonoBehaviour {
		[SerializeField] private Transform healthBarBg;
		[SerializeField] private Transform healthBarStatus;
		/// <summary>
		/// Maps a percentage onto the tween's timeScale, so 50 gives 0.5 (half speed); tween must
		/// already exist, so this is only usable after StartRun.
		/// </summary>
		private float speedPercent{
			set{
				tween.timeScale = value / 100;
			}
			get{
				return tween.timeScale * 100;
			}
		}
		/// <summary>
		/// Arrival radius in world units, compared with the distance to endPoint.
		/// </summary>
		private float minDistance = 0.1f;
		public Parameter.Enemy enemy;
		private int currentHealth;
		private bool isDeathVoice;
		private Vector3 healthPos;
		private Vector3 endPoint;
		private Tween tween;
		/// <summary>
		/// Target speed while slowed; 100 means no slow.
		/// </summary>
		private int slowPercent = 100;
		/// <summary>
		/// Seconds a pooled enemy waits before DestroyMe runs.
		/// </summary>
		private float lifeTime = 60.0f;
		public bool IsAir;

		/// <summary>
		/// Remaining slow duration in milliseconds, counted down by UpdateSlow.
		/// </summary>
		private float slowTime;

		// Use this for initialization
		void Start () {
			GetComponent<SkeletonAnimation>().state.Complete += PlayBossWalkSfx;
		}
		
		// Update is called once per frame
		void Update () {
			UpdateHealth();
			UpdateEndPoint();
			UpdateSlow();
		}

		private void UpdateHealth(){
			if (currentHealth <= 0) {
				
				currentHealth = 0;

				GameData.Instance.Money += enemy.value;		//Cộng tiền
				GameData.Instance.listActiveEnemy.Remove(this);

				GameObject explosion = SpawnEnemyExplosionController.Instance.Get();
				explosion.gameObject.transform.position = transform.position ;
				explosion.gameObject.transform.localScale = 3 * transform.localScale;

				EnemySoundManager.Current.PlayDeadEfx(enemy.isBoss);
				ReturnPool();

			} else if (currentHealth > enemy.health) {
				
				// Clamps healing so health never exceeds the maximum.
				currentHealth = enemy.health;
			}
			
			//Thay đổi healthBar
			if(enemy.health > 0) {
				// Bar width is the health fraction, e.g. 30 of 120 gives 0.25.
				healthBarStatus.localScale = new Vector3( (float) currentHealth / enemy.health, 1f, 1f );	
			}

			// Integer division sets the threshold, e.g. health 125 gives 12; isDeathVoice makes
			// the voice play once per run.
			if(enemy.isBoss && (currentHealth <= enemy.health/10) &&  !isDeathVoice) {
				isDeathVoice = true;
				EnemySoundManager.Current.BossDeathVoice();
			}


			//Set vị trí cho HealthBar
			healthBarBg.rotation = Quaternion.identity;
			// Keeps the bar upright and slightly above the enemy whatever the path rotation.
			healthBarBg.position = transform.position + new Vector3(0, 0.15f, 0);

		}
		private void UpdateEndPoint(){
			
			float distance = Vector3.Distance(transform.position, endPoint);
			if (distance < minDistance) {

				//Giảm máu của player
				if(enemy.isBoss) {
					// A boss reaching the end costs 20 player health, other enemies 1.
					GameplayManager.Current.DecreaseHealth(20);
				} else {
					GameplayManager.Current.DecreaseHealth(1);
				}

				GameData.Instance.listActiveEnemy.Remove(this);
				ReturnPool();
			}

		}
		private void UpdateWhenLoading(){
			if(GameData.Instance.isRestart){
				Destroy(gameObject);
			}
		}

		private void PlayBossWalkSfx(Spine.AnimationState state, int trackIndex, int loopCount) {
		}

		//Sử lý các phương thức public ---------------------------------------------
		public void StartRun(int id, int level, int gate) {
			SetParameter(id, level);
			//Lay quy dao theo cong va so ngau nhien
			GameObject objPath = LineManager.Current.GetLine(gate, Random.Range(0, Middle.Config.Instance.LineCount));
			DOTweenPath doTweenPath = objPath.GetComponent<DOTweenPath>();

			// The final waypoint is where arrival is detected.
			endPoint = doTweenPath.wps[ doTweenPath.wps.Count - 1 ];
			// Duration gives a constant speed, e.g. a path length of 20 at speed 4 takes 5
			// seconds.
			float time = doTweenPath.tween.PathLength() / enemy.speed;
			transform.position = objPath.transform.position;
			
			tween = transform
				.DOPath(doTweenPath.wps.ToArray(), time, PathType.CatmullRom, PathMode.TopDown2D)
				.SetLookAt(0f);
			// Stays listed until death or arrival removes it.
			GameData.Instance.listActiveEnemy.Add(this);

			EnemySoundManager.Current.BossSpawn(enemy.isBoss);
		}

		private void SetParameter(int id, int level){
			enemy = EnemyParameter.Instance.GetEnemyParameter(id, level);
			currentHealth = enemy.health;
			IsAir = enemy.isAir;
			isDeathVoice = false;
			// Resets the slow state so a reused pooled enemy starts unslowed.
			slowPercent = 100;
			SetOrderLayer();
		}

		private void SetOrderLayer(){
			if(IsAir){
				GetComponent<Renderer>().sortingOrder = 999;
			}
		}

		private void DecreaseHealth(BulletTag bulletTag) {
			int towerId = bulletTag.id;
			int towerLevel = bulletTag.level;
			int damage = TowerParameter.Instance.GetDamage(towerId, towerLevel);
			
			currentHealth -= damage;
		}
		public void DecreaseHealth(int damage) {
			currentHealth -= damage;
		}
		public void DecreaseHealth(int damage, int speedPercent) {
			DecreaseHealth(damage);
			SetSpeedPercent(speedPercent);
		}
		public void DecreaseHealth(int damage, int speedPercent, int timeSlow){
			DecreaseHealth(damage);
			SetSlow(timeSlow, speedPercent);
		}
		public void SetSpeedPercent(int percent) {
			this.speedPercent = percent;
		}

		public void SetSlow(int slowTime, int slowPercent){
			// Keeps only the strongest slow: a lower percent replaces the current one, an equal
			// percent only extends the time, and a weaker slow is ignored.
			if(slowPercent < this.slowPercent){
				this.slowTime = slowTime;
				this.slowPercent = slowPercent;
			} else if(slowPercent == this.slowPercent){
				if(slowTime > this.slowTime){
					this.slowTime = slowTime;
					this.slowPercent = slowPercent;
				}
			}
		}


		public void ReturnPool() {

			// Stops the path tween so a pooled enemy no longer moves.
			transform.DOKill();
			SpawnEnemy.Current.Push(this, enemy.id);
			StartAutoDestroy();
		}

		private IEnumerator ResetSpeed(int time){
			yield return new WaitForSeconds(time / 1000f);
			SetSpeedPercent(100);
		}

		private void UpdateSlow(){

			// Speed drops 1 percent per frame to slowPercent, e.g. from 100 to 60 in 40 frames.
			// After expiry it climbs 2 per frame back to 100.
			if(slowTime > 0){
				slowTime -= Time.deltaTime * 1000;
				if(speedPercent > slowPercent){
					speedPercent--;
					if(speedPercent < slowPercent){
						speedPercent = slowPercent;
					}
				}
			} else {
				slowPercent = 100;
				if(speedPercent < 100){
					speedPercent += 2f;
					if(speedPercent > 100) speedPercent = 100;
				}
			}
		}

		public void StartAutoDestroy() {
			// Cancelled by StopAutoDestroy when the pool reuses this enemy.
			Invoke("DestroyMe", lifeTime);
		}
		public void StopAutoDestroy() {
			CancelInvoke("DestroyMe");
		}
		public void DestroyMe() {
			SpawnEnemy.Current.Remove(this);
			Destroy(gameObject);
		}
	}
}
