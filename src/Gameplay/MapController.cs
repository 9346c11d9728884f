/*
 * Holds the map's canvas and can give it the main camera when no world camera is assigned.
 */
using UnityEngine;

namespace Gameplay
{
	public class MapController : MonoBehaviour
	{

		/// <summary>
		/// Canvas game object
		/// </summary>
		[SerializeField] GameObject canvas;
		void Start ()
		{
			
		}


		void StartCamera ()
		{
			if (canvas.GetComponent<Canvas> ().worldCamera == null)
				canvas.GetComponent<Canvas> ().worldCamera = Camera.main;
		}
	}
}
