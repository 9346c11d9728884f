/*
 * Gathers the set-up of one battle on the world map and starts it. Open(int) records the map and
 * fills the labels, the level buttons change battleLevel, and the tower slot group calls
 * EnableStartButton whenever its slots change. OnClickStartButton then copies the map and level
 * into GameData, fills the shared PlatformEvent analytic fields, invokes the start-game event and
 * begins loading the gameplay scene through a coroutine on this component.
 */
using Gameplay;
using UnityEngine;

namespace WorldMap
{
    /// <summary>
    /// Set-up of one battle: the map it was opened for, the battle level, the towers and the special
    /// weapon. Start is enabled once the tower slots and the weapon slot are full.
    /// </summary>
    public class MapLevelPopupController : ClosablePopupController
    {
        public ConfirmOpenShopPopupController confirmOpenShopPoppupController;

        [SerializeField]
        private UILabel missionLabel;
        [SerializeField]
        private UILabel levelLabel;
        [SerializeField]
        private UISprite startButton;

        /// <summary>
        /// While disabled, the start sprite keeps its colour but drops to 30% alpha.
        /// </summary>
        private Color normalColor = Color.white;
        private Color disableColor = new Color(1.0f, 1.0f, 1.0f, 0.3f);

        private int mapId;
        /// <summary>
        /// Open(int) never resets this, so a reopened popup shows the level chosen last time.
        /// </summary>
        private BattleLevel battleLevel = BattleLevel.Normal;
        private bool isStartEnable;

        public void Open(int mapId)
        {
            this.mapId = mapId;
            // MapID counts from 0, so map 0 displays as "Mission 1".
            missionLabel.text = "Mission " + (mapId + 1);
            levelLabel.text = "" + battleLevel;
            Open();
        }

        public void OnClickLevelButton(LevelMapChoiceButtonController levelButton)
        {
            UISoundManager.Instance.PlayClick();
            // The button's level number is cast straight to BattleLevel, so it must follow the
            // enum's numbering.
            battleLevel = (BattleLevel)levelButton.level;
            levelLabel.text = "" + battleLevel;
        }

        public void EnableStartButton(bool enable)
        {
            isStartEnable = enable;
            startButton.color = enable ? normalColor : disableColor;
        }

        /// <summary>
        /// Works once while enabled: the choices go to GameData and the battle scene loads.
        /// </summary>
        public void OnClickStartButton()
        {
            if (!isStartEnable)
                return;
            // Cleared before anything else, so more taps during the scene load start nothing.
            isStartEnable = false;

            UISoundManager.Instance.PlayClick();

            // The tower ids are already in GameData, written by the slot group each time its slots
            // change.
            GameData.Instance.MapID = mapId;
            GameData.Instance.BattleLevel = battleLevel;

            // All the fields are set before the event is invoked. mapId is given both as the
            // mission id and as the value.
            Singleton<PlatformEvent>.Instance.analyticCataloryName = KeyAnalytics.CATA_MAP_LEVEL;
            Singleton<PlatformEvent>.Instance.analyticActionName = KeyAnalytics.ACTI_START_GAME;
            Singleton<PlatformEvent>.Instance.analyticLabelName = KeyAnalytics.LABE_MAP_SELECTED;
            Singleton<PlatformEvent>.Instance.analyticKeyName = KeyAnalytics.KEY_MAP_LEVEL;
            Singleton<PlatformEvent>.Instance.analyticValName = GetLevelAnalyticValue();
            Singleton<PlatformEvent>.Instance.misionId = mapId;
            Singleton<PlatformEvent>.Instance.analyticValue = mapId;
            Singleton<PlatformEvent>.Instance.analyticEventStartGame.Invoke();

            Loading.Instance.ShowLoading();
            // A coroutine run by this component stops if its GameObject is deactivated, and Close
            // deactivates it.
            StartCoroutine(GameApplication.Instance.LoadGameplayScene(mapId));
        }

        private string GetLevelAnalyticValue()
        {
            switch (battleLevel)
            {
                case BattleLevel.Hard:
                    return KeyAnalytics.VAL_LEVEL_HARD;
                case BattleLevel.Nightmare:
                    return KeyAnalytics.VAL_LEVEL_NIGHTMARE;
                // Normal, and any other level besides Hard and Nightmare, reports the normal
                // value.
                default:
                    return KeyAnalytics.VAL_LEVEL_NORMAL;
            }
        }
    }
}
