using System.Collections.Generic;
using UnityEngine;

namespace Gameplay
{
	/// <summary>
	/// State of the battle shared by the gameplay scripts. The world map sets MapID, BattleLevel,
	/// WeaponId and towerIdsSelected; ReadDataWave sets TotalWave, DeltaTimeWave, TotalHealth, Money
	/// and listEnemyWave (one list of EnemyData per wave, in spawn order).
	/// </summary>
	public class GameData : Singleton<GameData>
	{
		public int MapID { get; set; }

		public BattleLevel BattleLevel { get; set; }

		public int WeaponId { get; set; }

		public List<int> towerIdsSelected = new List<int> ();

		public int TotalWave { get; set; }

		public int DeltaTimeWave { get; set; }

		public int TotalHealth { get; set; }

		public int Money { get; set; }

		public List<List<EnemyData>> listEnemyWave = new List<List<EnemyData>> ();

		public int CurrentWave { get; set; }

		public int CurrentHealth { get; set; }

		public float Speed { get { return Time.timeScale; } set { Time.timeScale = value; } }

		public bool IsPause { get; set; }

		public bool IsGameOver { get; set; }

		public bool IsVictory { get; set; }

		public bool IsBuying { get; set; }

		public bool IsMovingSpecialWeapon { get; set; }

		public bool IsLastEnemy { get; set; }

		public bool isRestart { get; set; }

		public List<EnemyController> listActiveEnemy = new List<EnemyController> ();

		/// <summary>
		/// Clears the state of a battle in play. The choices of the world map and the data of
		/// ReadDataWave are kept.
		/// </summary>
		public void ResetGameData ()
		{
			CurrentWave = 0;
			Speed = 1;
			IsPause = false;
			IsGameOver = false;
			IsVictory = false;
			IsBuying = false;
			IsMovingSpecialWeapon = false;
			IsLastEnemy = false;
			listActiveEnemy.Clear ();
		}

		public List<EnemyData> GetListEnemyWithWave (int wave)
		{
			return listEnemyWave [wave];
		}
	}
}
