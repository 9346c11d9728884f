using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace Gameplay.Data
{
	/// <summary>
	/// Reads the waves of the chosen map, Resources/Data/wave_&lt;MapID&gt;.json, into GameData when
	/// it wakes and on each Reload: lives, starting money, the time between waves (ms) and each
	/// wave's enemies in spawn order.
	/// </summary>
	public class ReadDataWave : SingletonMonoBehaviour<ReadDataWave>
	{
		private const string WaveFile = "Data/wave_";

		void Awake ()
		{
			Reload ();
		}

		public void Reload ()
		{
			TextAsset textAsset = Resources.Load<TextAsset> (WaveFile + GameData.Instance.MapID);
			JsonData data = JsonMapper.ToObject (textAsset.text);

			GameData.Instance.TotalHealth = (int)data ["totalHealth"];
			GameData.Instance.Money = (int)data ["money"];
			GameData.Instance.DeltaTimeWave = (int)data ["deltaTimeWave"];

			JsonData waves = data ["waves"];
			GameData.Instance.TotalWave = waves.Count;
			GameData.Instance.listEnemyWave.Clear ();
			for (int wave = 0; wave < waves.Count; wave++) {
				List<EnemyData> listEnemy = new List<EnemyData> ();
				for (int i = 0; i < waves [wave].Count; i++) {
					JsonData enemy = waves [wave] [i];
					listEnemy.Add (new EnemyData ((int)enemy ["time"], (int)enemy ["id"], (int)enemy ["gate"]));
				}
				GameData.Instance.listEnemyWave.Add (listEnemy);
			}
		}
	}
}
