/*
 * A pooled particle explosion: once its particle system is no longer alive, Update pushes it back
 * to SpawnBulletExplosionController and Stop deactivates it for reuse under its id.
 */
using UnityEngine;


namespace Gameplay
{
	public class BulletExplosionController : EffectsController
	{
		public int id;
		protected ParticleSystem parSystem;

		
		private void Awake()
		{
			this.parSystem = GetComponent<ParticleSystem>();
		}

		public override void Play()
		{
			base.Play();
			this.parSystem.Play();
		}

		public override void Stop()
		{
			base.Stop();
			this.parSystem.Stop();
			this.gameObject.SetActive(false);
		}

		private void Update()
		{
			if (!this.parSystem.IsAlive())
			{
				ReturnPool();
			}
		}

		public void ReturnPool()
		{
			SpawnBulletExplosionController.Instance.Push(this);
			Stop();
		}
		
	}
}
