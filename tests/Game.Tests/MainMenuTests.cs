/*
 * Drives the main menu through Host commands and checks its effects: frame rate and time scale,
 * music, slot choice and deletion, the start button, the quit popup and leaving the slot list.
 * Most facts click without a "load mainmenu" first, so they work on the scene the booted host
 * already shows. Save state such as map status and PlayerPrefs flags is seeded directly before the
 * clicks.
 */
using MainMenu;
using Middle;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class MainMenuTests : HostTest
    {
        private const string Slot = "Canvas/SlotGroup/Slot/";

        [Fact]
        public void MenuOpens()
        {
            // Time scale is set to zero first, so the assertion below proves that loading the menu
            // restores it to 1.
            Time.timeScale = 0;
            string log = Run("load mainmenu");
            Assert.Equal(60, Application.targetFrameRate);
            Assert.Equal(1f, Time.timeScale);
            // Six map status entries are expected once the menu has loaded.
            Assert.Equal(6, UserData.Instance.GetMapStatus().Count);
            Assert.True(MenuBackgroundMusic.Instance.music.isPlaying);
            Assert.Contains("[Analytics] view: Main Menu", log);
        }

        [Fact]
        public void ChooseSlot()
        {
            // Giving map 0 status 3 is expected to show "3/30" on the first slot, while the cloned
            // second slot stays at "0/30".
            UserData.Instance.SetMapStatus(0, 3);
            Run("load mainmenu", "click Canvas/SlotsButton", "wait 1");
            Assert.Equal(Vector3.one, Host.Find("Canvas/SlotGroup/Slot").transform.localScale);
            Assert.Equal("3/30", TextAt(Slot + "GroupNormal/StarGroup/StarsCount"));
            Assert.Equal("Slot 2", TextAt("Canvas/SlotGroup/Slot(Clone)[0]/GroupNormal/SlotName"));
            Assert.Equal("0/30", TextAt("Canvas/SlotGroup/Slot(Clone)[0]/GroupNormal/StarGroup/StarsCount"));
            // Choosing the second slot should mark it used, set SlotIdSelecting to 1 and show the
            // loading screen. The world map view is logged only after a further wait.
            Run("click Canvas/SlotGroup/Slot(Clone)[0]/GroupNormal/ChooseButton", "wait 0.5");
            Assert.True(Host.Find<SlotController>("Canvas/SlotGroup/Slot(Clone)[0]").IsUsed);
            Assert.Equal(1, UserData.Instance.SlotIdSelecting);
            Assert.True(Shown("Canvas/LoadingScreen"));
            Assert.Contains("view: World Map", Run("wait 1"));
            Assert.Equal("worldmap", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void DeleteSlot()
        {
            UserData.Instance.SetMapStatus(0, 3);
            // Marks slot 0 as used, so the slot shows its load message and delete button.
            PlayerPrefs.SetInt("IS_USED_SLOT0", 1);
            Run("click Canvas/SlotsButton", "wait 1", "click " + Slot + "GroupNormal/DeleteButton");
            Assert.True(Shown(Slot + "GroupDelete"));
            // Declining must bring back the normal group and leave the slot untouched.
            Run("click " + Slot + "GroupDelete/NoButton");
            Assert.True(Shown(Slot + "GroupNormal/DeleteButton"));
            Assert.Equal("Load your game", TextAt(Slot + "GroupNormal/MessageTop"));
            Run("click " + Slot + "GroupNormal/DeleteButton", "click " + Slot + "GroupDelete/YesButton");
            Assert.False(Host.Find<SlotController>("Canvas/SlotGroup/Slot").IsUsed);
            Assert.Equal("This slot is empty", TextAt(Slot + "GroupNormal/MessageTop"));
            // Reading slot 0 back after the deletion shows that its maps were reset: the first map
            // is back to zero stars and the second is locked.
            Data.ReadWriteData.Instance.ReadSlotData(0);
            Assert.Equal(new[] { MapStatus.ZeroStar, MapStatus.Lock }, UserData.Instance.GetMapStatus().GetRange(0, 2));
        }

        [Fact]
        public void StartButton()
        {
            string log = Run("click Canvas/StartButton");
            Assert.Contains("[Ads] hide banner requested", log);
            Assert.Contains("label=Button Play", log);
            // A second click prints nothing, and after three seconds the world map view appears
            // exactly once in the log, so the start is carried out only once.
            Assert.Equal("", Run("click Canvas/StartButton"));
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Run("wait 3"), "view: World Map"));
        }

        [Fact]
        public void MusicToggle()
        {
            // The first click turns music off in the stored data, the icons and the playing
            // source. The second click restores all of them, including Config.Instance.Music.
            Run("click Canvas/MusicButton");
            Assert.False(Data.DataDelivery.Instance.ReadMusic());
            Assert.True(Shown("Canvas/MusicButton/MusicOff"));
            Assert.False(Shown("Canvas/MusicButton/MusicOn"));
            Assert.False(MenuBackgroundMusic.Instance.music.isPlaying);
            Run("click Canvas/MusicButton");
            Assert.True(Config.Instance.Music && Data.DataDelivery.Instance.ReadMusic());
            Assert.True(Shown("Canvas/MusicButton/MusicOn"));
            Assert.True(MenuBackgroundMusic.Instance.music.isPlaying);
        }

        [Fact]
        public void QuitPopup()
        {
            // Escape toggles the quit popup. No closes it without a request, and only Yes sets
            // Engine.QuitRequested.
            Run("key Escape");
            Assert.True(Shown("Canvas/QuitGamePopup"));
            Run("key Escape");
            Assert.False(Shown("Canvas/QuitGamePopup"));
            Run("key Escape", "click Canvas/QuitGamePopup/NoButton");
            Assert.False(Shown("Canvas/QuitGamePopup"));
            Assert.False(Engine.QuitRequested);
            Run("key Escape", "click Canvas/QuitGamePopup/YesButton");
            Assert.True(Engine.QuitRequested);
        }

        [Fact]
        public void BackToStartButton()
        {
            Run("click Canvas/SlotsButton", "wait 1");
            Assert.True(Shown("Canvas/SlotGroup"));
            // Back to start hides the slot group that the slots button opened.
            Run("click Canvas/BackToStartButton");
            Assert.False(Shown("Canvas/SlotGroup"));
        }
    }
}
