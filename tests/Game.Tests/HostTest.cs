using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public abstract class HostTest : IDisposable
    {
        private readonly string dataPath = Path.Combine(Path.GetTempPath(), "td-test-" + Guid.NewGuid().ToString("N"));

        protected HostTest()
        {
            Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataPath);
            Host.Boot();
        }

        protected static string Run(params string[] commands)
        {
            return string.Concat(commands.Select(Host.Execute));
        }

        protected static string TextAt(string path)
        {
            GameObject go = Host.Find(path);
            Assert.NotNull(go);
            Text text = go.GetComponent<Text>();
            return text != null ? text.text : go.GetComponent<UILabel>().text;
        }

        protected static bool Shown(string path)
        {
            GameObject go = Host.Find(path);
            return go != null && go.activeInHierarchy;
        }

        public void Dispose()
        {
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
