/*
 * Shows one tower option in the picker. Init takes a tower id, looks up its price and air-attack
 * flag, and fills in the price text, icon and air marker. Every frame it compares the price with
 * GameData money and switches between the normal and dimmed look. Pressing it while the game is
 * not over and the money is enough plays a grow tween and asks SpawnTower for a new tower of this
 * id with a random gun angle. Releasing it shrinks it back.
 */
using Gameplay;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace Gameplay
{
	public class TowerChooseController : MonoBehaviour
	{
		public int Id;
		public bool enoughtMoney;
		private int level;
		private int price;

		[SerializeField]
		private Text priceText;
		[SerializeField]
		private Image towerIcon;
		[SerializeField]
		private GameObject airIcon;
		[SerializeField]
		private GameObject imageBgOn;
		[SerializeField]
		private GameObject imageBgOff;

		public TowerChooseController()
		{
		}

		public void Init (int id)
		{
			Id = id;

			price = Middle.MiddleDelivery.Instance.GetPrice (id, 0);
			SetTowerPrice (price);
			SetTowerIcon ();
			SetAirIcon ();
		}

		private void Update ()
		{
			UpdateEnougtMoney ();
			UpdateView ();
		}

		private void UpdateEnougtMoney ()
		{
			// Equal counts as affordable: a price of 100 with 100 money is enough.
			enoughtMoney = price <= GameData.Instance.Money;
		}

		private void UpdateView ()
		{
			if (enoughtMoney) {
				ViewNomal ();
			} else {
				ViewWhenNotEngouhtMoney ();
			}
		}

		public void SetTowerPrice (int price)
		{
			priceText.text = string.Empty + price.ToString ();
		}

		public void SetTowerIcon ()
		{
			// Id doubles as an index into the icon list, so it must be below listIconSprite.Count.
			towerIcon.sprite = ListTowerIconController.Current.listIconSprite [Id];
		}

		private void SetAirIcon ()
		{
			airIcon.SetActive (Middle.MiddleDelivery.Instance.GetIsAirAttack(Id));
		}

		private void ViewWhenNotEngouhtMoney ()
		{
			imageBgOn.SetActive (false);
			imageBgOff.SetActive (true);
			airIcon.GetComponent<Image> ().color = new Color (1, 1, 1, 0.5f);
		}

		private void ViewNomal ()
		{
			imageBgOn.SetActive (true);
			imageBgOff.SetActive (false);
			airIcon.GetComponent<Image> ().color = Color.white;
		}

		private void OnMouseDown ()
		{
			if (GameData.Instance.IsGameOver == false && enoughtMoney) {
				SelectedAnimation ();

				var newTower = SpawnTower.Current.Get (Id, 0);
				// Random.Range with int arguments excludes the maximum, giving a whole-degree
				// angle from 0 to 359.
				newTower.gun.eulerAngles = new Vector3 (0, 0, Random.Range (0, 360));
			}
		}

		private void OnMouseUp ()
		{
			if (GameData.Instance.IsGameOver == false && enoughtMoney) {
				UnSelectedAnimation ();
			}
		}

		private void SelectedAnimation ()
		{
			float scaleTime = 0.2f;
			iTween.ScaleTo (this.gameObject, Vector3.one * 1.2f, scaleTime, iTween.EaseType.easeOutCubic);
		}

		private void UnSelectedAnimation ()
		{
			float scaleTime = 0.1f;
			iTween.ScaleTo (scaleTime, this.gameObject, Vector3.one, 0.25f * scaleTime, iTween.EaseType.easeInOutCubic);
		}
	}
}
