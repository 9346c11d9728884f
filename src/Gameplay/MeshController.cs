/*
 * Enables the sprite only while GameData.IsBuying is true; isShow stores the last applied state,
 * so the renderer changes only when IsBuying changes.
 */
using UnityEngine;

namespace Gameplay
{
	public class MeshController : MonoBehaviour
	{
		private bool isShow;
		private SpriteRenderer spriteRenderer;

		void Start ()
		{
			spriteRenderer = transform.GetComponent<SpriteRenderer> ();
		}

		void Update ()
		{
			if (GameData.Instance.IsBuying && !isShow) {
				spriteRenderer.enabled = true;
				isShow = true;
			} else if (!GameData.Instance.IsBuying && isShow) {
				spriteRenderer.enabled = false;
				isShow = false;
			}
		}
	}
}
