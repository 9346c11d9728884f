using UnityEngine;

namespace Gameplay
{
	/// <summary>
	/// The shared range indicator: two circles scaled to the attack ranges, in world units, shown
	/// for one object at a time.
	/// </summary>
	public class TowerRangeController : MonoBehaviour
	{
		public GameObject tower;

		[SerializeField] private SpriteRenderer rangeMax;
		[SerializeField] private SpriteRenderer rangeMin;

		public void SetRangeAttackMax (float range)
		{
			SetRange (rangeMax, range);
		}

		public void SetRangeAttackMin (float range)
		{
			SetRange (rangeMin, range);
		}

		/// <summary>
		/// Hides the circles only when they are shown for this object.
		/// </summary>
		public void HideRange (GameObject tower)
		{
			if (this.tower == tower) {
				rangeMax.gameObject.SetActive (false);
				rangeMin.gameObject.SetActive (false);
				this.tower = null;
			}
		}

		private void SetRange (SpriteRenderer circle, float range)
		{
			// The circle's diameter is twice the range: range 1.5 on a 0.5-wide sprite gives scale 6.
			float scale = 2f * range / circle.sprite.bounds.size.x;
			circle.transform.localScale = new Vector3 (scale, scale, 1f);
			circle.gameObject.SetActive (range > 0f);
		}
	}
}
