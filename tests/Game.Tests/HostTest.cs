/*
 * Base class for the game tests. Each test instance points GAME_DATA_PATH at a new temporary
 * folder and boots the host, then drives it with text commands through Run. On Dispose it resets
 * the engine, deletes the folder and fails if the engine recorded any exception. Parallel runs are
 * disabled for the whole assembly because Host, Engine and the UserData singleton are static state
 * that every test uses.
 */
using System;
using System.IO;
using System.Linq;
using Middle;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public abstract class HostTest : IDisposable
    {
        /// <summary>
        /// The Guid "N" format gives 32 hex digits without dashes, so each test instance gets its
        /// own folder name.
        /// </summary>
        private readonly string dataPath = Path.Combine(Path.GetTempPath(), "td-test-" + Guid.NewGuid().ToString("N"));

        protected HostTest()
        {
            // Set before Boot so that the booted game already sees this test's folder.
            Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataPath);
            Host.Boot();
        }

        protected static string Run(params string[] commands)
        {
            string[] printed = commands.Select(Host.Execute).ToArray();
            // Any command whose printed text contains "Error: " fails the test here, so callers
            // only assert on successful output.
            Assert.All(printed, p => Assert.DoesNotContain("Error: ", p));
            return string.Concat(printed);
        }

        protected static string ToWorldMap(params string[] then)
        {
            // Opens the slot list and chooses the first slot. The waits let the slot group open
            // and the world map load before the follow-up commands run.
            Run("click Canvas/SlotsButton", "wait 1", "click Canvas/SlotGroup/Slot/GroupNormal/ChooseButton", "wait 2");
            return Run(then);
        }

        protected static void Battle(int map = 0, string level = "Normal", int weapon = 0, params int[] towers)
        {
            // Marks each map below the target with status 3. For example, map 2 sets maps 0 and 1,
            // and map 0 sets nothing.
            for (int i = 0; i < map; i++) UserData.Instance.SetMapStatus(i, 3);
            string p = "click UIRoot/MapLevelPopup/", t = p + "SelectTowerGroup/Tower";
            // Four tower ids are always read, so a non-empty towers array needs at least four
            // entries or the indexing throws.
            int[] ids = towers.Length > 0 ? towers : new[] { 0, 1, 2, 3 };
            ToWorldMap("click UIRoot/MapScrollView/Content/Map" + map, p + level + "Button", t + ids[0], t + ids[1], t + ids[2], t + ids[3],
                p + "SelectSkillGroup/Weapon" + weapon, "wait 1", p + "StartButton", "wait 2");
        }

        protected static string TextAt(string path)
        {
            GameObject go = Host.Find(path);
            Assert.NotNull(go);
            Text text = go.GetComponent<Text>();
            // Prefers a Text component and falls back to UILabel; if neither is present, the
            // fallback throws.
            return text != null ? text.text : go.GetComponent<UILabel>().text;
        }

        protected static bool Shown(string path)
        {
            GameObject go = Host.Find(path);
            // A missing object counts as not shown, and activeInHierarchy is false whenever any
            // parent is inactive.
            return go != null && go.activeInHierarchy;
        }

        public void Dispose()
        {
            // The exceptions are copied before Reset, and the assertion comes last, so the reset
            // and the folder deletion still happen when it fails.
            Exception[] thrown = Engine.Exceptions.ToArray();
            Engine.Reset();
            if (Directory.Exists(dataPath))
            {
                Directory.Delete(dataPath, true);
            }
            Assert.Empty(thrown);
        }
    }
}
