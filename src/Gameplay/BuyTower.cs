/*
 * Drives placement of a newly bought tower. While the left mouse button is held, the tower and the
 * shared range indicator follow the cursor, and the sprite turns red whenever a non-bullet
 * collider overlaps it. On release, a free spot hands the object to TowerController to start
 * building and this component disables itself. A blocked spot plays a denied sound and pushes the
 * tower back to SpawnTower. Range and size come from TowerParameter at level 0 and are divided by
 * 100 to get world units.
 */
using System;
using UnityEngine;

namespace Gameplay
{
	[RequireComponent(typeof(TowerSoundController))]
	public class BuyTower : MonoBehaviour
	{
		public GameObject hitGroundEffect;

		/// <summary>
		/// Holds world units: the raw parameter divided by 100 in SetRangeValue.
		/// </summary>
		private float attackRangeMax = 1f;

		private float deltaY;

		private bool isAvailable = true;

		private bool isMouseUp;

		[SerializeField]
		private int id;

		private Vector3 deltaPosition;

		private float attackRangeMin;

		private SpriteRenderer sizeSprite;

		private void Start()
		{
			sizeSprite = GetComponent<SpriteRenderer>();
			// Scales the sprite so its width matches the parameter size; for example, a size of
			// 150 gives 1.5 units, and a sprite 0.5 units wide then gets scale 3.
			float targetWidth = Parameter.TowerParameter.Instance.GetSize(id, 0) / 100f;
			float spriteWidth = transform.GetComponent<SpriteRenderer>().sprite.bounds.size.x;
			float scale = targetWidth / spriteWidth;
			transform.localScale = new Vector3(scale, scale, scale);
		}

		private void OnEnable()
		{
			SetRangeValue();
		}

		private void OnDisable()
		{
			// Clears a pending release so a re-enabled instance does not place itself on its first
			// frame.
			isMouseUp = false;
		}

		private void Update()
		{
			UpdateMoveTower();
			UpdateBuildTower();
		}

		private void FixedUpdate()
		{
		}

		/// <summary>
		/// Stay marks the spot blocked again on each physics step while a non-bullet collider still
		/// overlaps, after an exit from another collider has set it free.
		/// </summary>
		private void OnTriggerStay2D(Collider2D col)
		{
			if (col.tag != "bullet")
			{
				isAvailable = false;
			}
		}

		private void OnTriggerExit2D(Collider2D col)
		{
			if (col.tag != "bullet")
			{
				isAvailable = true;
			}
		}

		private void OnTriggerEnter2D(Collider2D col)
		{
			if (col.tag != "bullet")
			{
				isAvailable = false;
				if (col.tag == "tower")
				{
					// Expects any collider tagged "tower" to carry a TowerController.
					col.gameObject.GetComponent<TowerController>().ShowSize(isShow: true);
				}
			}
		}

		private void UpdateMoveTower()
		{
			if (Input.GetMouseButton(0))
			{
				GameData.Instance.IsBuying = true;
				Vector3 position = Camera.main.transform.position;
				// Uses the camera's negated z as depth so the point lands on the z = 0 plane; a
				// camera at z = -10 gives depth 10.
				Vector3 screenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f - position.z);
				Vector3 worldPoint = Camera.main.ScreenToWorldPoint(screenPoint);
				worldPoint.z = 0f;
				// Lifts the tower above the cursor by 0.8 units scaled with camera distance: at z
				// = -10 the lift is 0.8, and at z = -20 it is 1.6.
				worldPoint += new Vector3(0f, 0.8f, 0f) * position.z / -10f;
				transform.position = worldPoint;
				GameplayManager.Current.towerRange.transform.position = worldPoint;
				if (isAvailable)
				{
					OnCanBuild();
				}
				else
				{
					OnCanNotBuild();
				}
			}
			else
			{
				// Latches only the frame of release; UpdateBuildTower runs right after in the same
				// Update and acts on it.
				if (Input.GetMouseButtonUp(0))
				{
					isMouseUp = true;
				}
			}
		}

		private void UpdateBuildTower()
		{
			if (isMouseUp)
			{
				GameData.Instance.IsBuying = false;
				if (isAvailable)
				{
					RunEffectHitGround();
					TowerController towerController = GetComponent<TowerController>();
					towerController.enabled = true;
					towerController.StartBuild(id, 0);
					// Disabling this component stops Update, so the tower stops following the
					// mouse and is not placed twice.
					GetComponent<BuyTower>().enabled = false;
					GetComponent<TowerSoundController>().Place();
				}
				else
				{
					GetComponent<TowerSoundController>().Denied();
					SpawnTower.Current.Push(GetComponent<TowerController>(), id, 0);
				}
				// Hides the range indicator after both outcomes.
				GameplayManager.Current.towerRange.GetComponent<TowerRangeController>().HideRange(gameObject);
			}
		}

		private void SetRangeValue()
		{
			attackRangeMax = Parameter.TowerParameter.Instance.GetRangeMax(id, 0) / 100f;
			attackRangeMin = Parameter.TowerParameter.Instance.GetRangeMin(id, 0) / 100f;
			TowerRangeController rangeController = GameplayManager.Current.towerRange.GetComponent<TowerRangeController>();
			// Tells the shared range indicator which tower it belongs to before the radii are set.
			rangeController.tower = base.gameObject;
			rangeController.SetRangeAttackMax(attackRangeMax);
			rangeController.SetRangeAttackMin(attackRangeMin);
		}

		private void OnCanBuild()
		{
			sizeSprite.color = Color.white;
		}

		private void OnCanNotBuild()
		{
			sizeSprite.color = Color.red;
		}

		private void RunEffectHitGround()
		{
			if (hitGroundEffect)
			{
				GameObject effect = UnityEngine.Object.Instantiate(hitGroundEffect);
				effect.transform.position = base.transform.position;
			}
		}
	}
}
