/*
 * Keeps a list of tower icon sprites and exposes the most recently awakened instance through the
 * static Current property.
 */
using Gameplay;
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

namespace Gameplay
{
	public class ListTowerIconController : MonoBehaviour
	{
		public List<Sprite> listIconSprite = new List<Sprite> ();

		public ListTowerIconController()
		{
		}

		public static ListTowerIconController Current { get; set;}

		private void Awake ()
		{
			Current = this;
		}
	}
}
