/*
 * Holds one shared GameplayDelivery, created the first time Instance is read and returned on every
 * later read.
 */
using UnityEngine;

namespace Gameplay
{
	public class GameplayDelivery
	{
		private static GameplayDelivery instance;

		public static GameplayDelivery Instance {
			get {
				if (instance == null) {
					instance = new GameplayDelivery ();
				}
				return instance;
			}
		}
	}
}
