using UnityEngine;

namespace MyTween
{
	public class MyTween
	{
		/// <summary>
		/// Turns the transform at once so that its local down (-Y) points at the target.
		/// </summary>
		public static void MyTweenLookAtDirect2D (Transform transform, Vector2 target)
		{
			Vector2 direction = target - (Vector2)transform.position;
			float angle = Mathf.Atan2 (direction.y, direction.x) * Mathf.Rad2Deg + 90f;
			transform.rotation = Quaternion.AngleAxis (angle, Vector3.forward);
		}
	}
}
