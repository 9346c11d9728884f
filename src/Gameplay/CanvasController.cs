/*
 * A singleton HUD controller: Awake stores the instance in Current, and the Set methods copy wave,
 * health, money and mission values from GameData.Instance into Text fields and the health bar. The
 * settings and end-game popups are created from prefabs on first access and then cached. Assigning
 * null through a setter makes the next access build a new popup.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

namespace Gameplay
{
public class CanvasController : MonoBehaviour
{

	public static CanvasController Current { get; set;}

	[SerializeField]
	private GameObject prefabSetting;
	[SerializeField]
	private GameObject prefabEndgame;	

	private SettingPopupController _settingPopupController;
	
	private EndGamePupupController _endGamePupupController;
	
	public Text waveMessage;
	public Text moneyMessage;
	public Text missonMessage;
	public Text mapLevelMessage;
	public Text heathMessage;
	
	public PauseButtonController pauseButtonController;
	public SpeedButtonController speedButtonController;
	public HeathsBarController heathsBarController;
	public UpgradeTowerPopupController upgradeTowerPopupController;
	
	public bool isSettingPopupExist = false;

	private void Awake() {
		Current = this;
	}

	public SettingPopupController settingPopupController
	{
		get 
		{
			if (null == _settingPopupController)
			{
				// Parented to the canvas with unit scale and zero local position, so the popup
				// sits centred at prefab size.
				GameObject popup = Instantiate(prefabSetting);
				popup.transform.parent = transform;
				popup.transform.localScale = Vector3.one;
				popup.transform.localPosition = Vector3.zero;
				_settingPopupController = popup.GetComponent<SettingPopupController>();
				
				// Set only when the settings popup is instantiated; nothing here clears it.
				isSettingPopupExist = true;
			}
			
			return _settingPopupController;
		}
		
		set 
		{
			_settingPopupController = value;
		}
	}
	
	public EndGamePupupController endGamePupupController
	{
		get 
		{
			if (null == _endGamePupupController)
			{
				GameObject popup = Instantiate(prefabEndgame);
				popup.transform.parent = transform;
				popup.transform.localScale = Vector3.one;
				popup.transform.localPosition = Vector3.zero;
				_endGamePupupController = popup.GetComponent<EndGamePupupController>();
			}
			
			return _endGamePupupController;
		}
		
		set 
		{
			_endGamePupupController = value;
		}
	}

	public void SetWaveMessage()
	{
		int CurrentWave = GameData.Instance.CurrentWave;
		int TotalWave = GameData.Instance.TotalWave;
		// Wave 3 of 10, for example, shows "WAVE 3/10".
		waveMessage.text = "WAVE " + CurrentWave + "/" + TotalWave;
	}
		
	public void SetHealthMessage()
	{
		int CurrentHealth = GameData.Instance.CurrentHealth;
		int TotalHealth = GameData.Instance.TotalHealth;
		
		heathsBarController.ShowHeath(CurrentHealth);
		heathMessage.text = CurrentHealth + "/" + TotalHealth;
	}
	
	public void SetMoneyMessage()
	{
		int Money = GameData.Instance.Money;
		moneyMessage.text = "" + Money;
	}

	public void SetTopMessage()
	{
		// MapID is stored from zero, so map 0 is shown as "Mission 1".
		int MapID = GameData.Instance.MapID + 1;
		BattleLevel BattleLevel = GameData.Instance.BattleLevel;
		missonMessage.text = "Mission " + MapID;
		mapLevelMessage.text = "" + BattleLevel;
	}

}
}
