/*
 * ReturnPool pushes the explosion back to the spawner, while StartAutoDestroy schedules DestroyMe
 * sixty seconds later, which StopAutoDestroy cancels.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyExplosionController : MonoBehaviour
{
	float lifeTime = 60.0f;

	public EnemyExplosionController ()
	{
	}

	public void ReturnPool ()
	{
		SpawnEnemyExplosionController.Instance.Push (this);
	}

	public void StartAutoDestroy ()
	{
		Invoke ("DestroyMe", lifeTime);
	}

	public void StopAutoDestroy ()
	{
		CancelInvoke ("DestroyMe");
	}

	public void DestroyMe ()
	{
		// Thực hiện hủy 
		SpawnEnemyExplosionController.Instance.Remove (this);
		Destroy (gameObject);
	}
}
