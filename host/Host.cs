/*
 * Hosts the game headlessly for a line-based driver. Boot resets the engine and static game state,
 * registers prefabs and scene builders, and loads the first scene. Run then feeds each input line
 * to Commands, writing the captured console output back. Find and Show address the active scene's
 * hierarchy by slash-separated paths and are shared with Commands. Output from each step is
 * collected through Capture, which also turns exceptions into "Error:" lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using AdServer;
using Platform;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Game
{
    public static class Host
    {
        public const string FirstScene = "mainmenu";

        /// <summary>
        /// The loop stops on either a quit command or a quit the engine itself requested.
        /// </summary>
        public static bool Quit
        {
            get { return quitCommand || Engine.QuitRequested; }
        }

        /// <summary>
        /// Commands sets this field, and Boot clears it, so a fresh boot starts without a pending
        /// quit.
        /// </summary>
        internal static bool quitCommand;

        /// <summary>
        /// The steps run inside Capture, so the boot log and any failure come back as text. Static
        /// state is cleared before services, prefabs and scenes are registered. A null URL falls
        /// back to AdServerStandIn.ShowUrl, or to AdServerStandIn.Start() when that is null.
        /// </summary>
        public static string Boot(string adServerUrl = null)
        {
            return Capture(() =>
            {
                Engine.Reset();
                ResetGameState();
                quitCommand = false;
                if (adServerUrl == null)
                {
                    adServerUrl = AdServerStandIn.ShowUrl ?? AdServerStandIn.Start();
                }
                // The variable is set before PlatformServices.Attach, so anything Attach reads
                // from the environment already sees the chosen URL.
                Environment.SetEnvironmentVariable("DORTAVEX_AD_SERVER", adServerUrl);
                PlatformServices.Attach();
                Prefabs.Register();
                RegisterScenes();
                Application.LoadLevel(FirstScene);
                // As with the load command, two steps follow so the first scene's builder has run
                // before the first command.
                Engine.Step();
                Engine.Step();
            });
        }

        public static void RegisterScenes()
        {
            Engine.RegisterScene("mainmenu", MainMenuScene.Build);
            Engine.RegisterScene("worldmap", WorldMapScene.Build);
            Engine.RegisterScene("gameplay", GameplayScene.Build);
            Engine.RegisterScene(InterstitialScene.Name, InterstitialScene.Build);
        }

        public static string Execute(string command)
        {
            return Capture(() => Commands.Execute(command));
        }

        /// <summary>
        /// Each segment names a child of the previous match, starting at the active scene's roots.
        /// A trailing [n] picks the n-th sibling with that name, counting from 0. Inactive objects
        /// are found too, because the walk goes through transforms. Any missing segment gives null.
        /// </summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Trim().Trim('/').Split('/');
            IEnumerable<Transform> level = Roots();
            Transform current = null;
            foreach (string raw in parts)
            {
                string name = raw;
                int index = 0;
                int open = raw.LastIndexOf('[');
                // Requiring open > 0 means a segment that is only "[n]" is treated as a plain
                // name.
                if (open > 0 && raw.EndsWith("]") && int.TryParse(raw.Substring(open + 1, raw.Length - open - 2), out int i))
                {
                    name = raw.Substring(0, open);
                    index = i;
                }
                current = null;
                foreach (Transform t in level)
                {
                    // The index is decremented only when the name matches, thanks to
                    // short-circuiting. For "Text[1]", the first Text sees 1 (false, now 0) and
                    // the second sees 0 (true).
                    if (t.name == name && index-- == 0)
                    {
                        current = t;
                        break;
                    }
                }
                if (current == null)
                {
                    return null;
                }
                level = Children(current);
            }
            return current == null ? null : current.gameObject;
        }

        public static T Find<T>(string path) where T : Component
        {
            GameObject go = Find(path);
            return go == null ? null : go.GetComponent<T>();
        }

        /// <summary>
        /// A blank path lists every root. Otherwise only the subtree at the path is listed, or a
        /// one-line message is returned when nothing is there.
        /// </summary>
        public static string Show(string path = null)
        {
            var text = new StringBuilder();
            if (string.IsNullOrWhiteSpace(path))
            {
                foreach (Transform root in Roots())
                {
                    Show(root, 0, text);
                }
            }
            else
            {
                GameObject go = Find(path);
                if (go == null)
                {
                    return "No object at " + path + "\n";
                }
                Show(go.transform, 0, text);
            }
            return text.ToString();
        }

        /// <summary>
        /// The boot output is written first. Each remaining line is trimmed, and blank lines and
        /// lines starting with "#" are skipped. Each command is echoed as "&gt; line" before its
        /// output. Reading stops at end of input or once Quit is true, and the result is always 0.
        /// </summary>
        public static int Run(TextReader input, TextWriter output, string adServerUrl = null)
        {
            output.Write(Boot(adServerUrl));
            output.Flush();
            string line;
            while (!Quit && (line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                output.WriteLine("> " + line);
                output.Write(Execute(line));
                output.Flush();
            }
            AdServerStandIn.Stop();
            return 0;
        }

        /// <summary>
        /// Base types are walked as well as the assembly's own types. A closed generic base such as
        /// a singleton over a game type is not returned by GetTypes, yet it has its own static
        /// fields. The set ensures each type is cleared once, and open generic definitions are
        /// skipped because their statics cannot be set.
        /// </summary>
        public static void ResetGameState()
        {
            Assembly game = typeof(GameApplication).Assembly;
            var done = new HashSet<Type>();
            foreach (Type type in game.GetTypes())
            {
                for (Type t = type; t != null && t.Assembly == game; t = t.BaseType)
                {
                    if (!t.IsGenericTypeDefinition && done.Add(t))
                    {
                        ClearStatics(t, game);
                    }
                }
            }
        }

        private static void ClearStatics(Type type, Assembly game)
        {
            // DeclaredOnly limits the fields to those declared on the type itself. Inherited ones
            // are reached when the walk visits the base type.
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // Only writable static fields whose type is a class from the game assembly are
                // nulled. Constants, readonly fields, value types, strings, Unity types and
                // delegates keep their values.
                if (f.IsLiteral || f.IsInitOnly || !f.FieldType.IsClass || f.FieldType.Assembly != game
                    || typeof(Delegate).IsAssignableFrom(f.FieldType))
                {
                    continue;
                }
                f.SetValue(null, null);
            }
        }

        /// <summary>
        /// Console output and error go into one writer. An exception is written as "Error: message"
        /// before the finally block restores both streams, so it lands in the captured text instead
        /// of escaping.
        /// </summary>
        internal static string Capture(Action action)
        {
            var writer = new StringWriter();
            TextWriter oldOut = Console.Out;
            TextWriter oldError = Console.Error;
            Console.SetOut(writer);
            Console.SetError(writer);
            try
            {
                action();
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
            finally
            {
                Console.SetOut(oldOut);
                Console.SetError(oldError);
            }
            return writer.ToString();
        }

        /// <summary>
        /// The roots are copied into a list for the current active scene.
        /// </summary>
        internal static IEnumerable<Transform> Roots()
        {
            var roots = new List<Transform>();
            foreach (GameObject go in SceneManager.GetActiveScene().GetRootGameObjects())
            {
                roots.Add(go.transform);
            }
            return roots;
        }

        /// <summary>
        /// The children are copied into a list rather than enumerating the transform lazily.
        /// </summary>
        private static IEnumerable<Transform> Children(Transform t)
        {
            var list = new List<Transform>();
            foreach (Transform child in t)
            {
                list.Add(child);
            }
            return list;
        }

        /// <summary>
        /// Each level is indented two spaces. [inactive] reflects the object's own flag, not its
        /// parents'. Texts from Text or UILabel are quoted with newlines escaped. A position is
        /// printed only for sprites, 2D colliders and cameras, with z for cameras. For example,
        /// (1.5, -2, 0) prints as " @(1.5, -2)".
        /// </summary>
        private static void Show(Transform t, int depth, StringBuilder text)
        {
            GameObject go = t.gameObject;
            text.Append(' ', depth * 2).Append(go.name);
            if (!go.activeSelf)
            {
                text.Append(" [inactive]");
            }
            if (t.localScale == Vector3.zero)
            {
                text.Append(" [scale 0]");
            }
            Text uiText = go.GetComponent<Text>();
            if (uiText != null)
            {
                text.Append(" \"").Append(Escape(uiText.text)).Append('"');
            }
            UILabel label = go.GetComponent<UILabel>();
            if (label != null)
            {
                text.Append(" \"").Append(Escape(label.text)).Append('"');
            }
            if (go.GetComponent<SpriteRenderer>() != null || go.GetComponent<Collider2D>() != null || go.GetComponent<Camera>() != null)
            {
                Vector3 p = t.position;
                text.Append(go.GetComponent<Camera>() != null
                    ? FormattableString.Invariant($" @({p.x:0.##}, {p.y:0.##}, {p.z:0.##})")
                    : FormattableString.Invariant($" @({p.x:0.##}, {p.y:0.##})"));
            }
            text.Append('\n');
            foreach (Transform child in Children(t))
            {
                Show(child, depth + 1, text);
            }
        }

        private static string Escape(string s)
        {
            // A null text prints as empty quotes, and newlines become a literal \n so each object
            // stays on one line.
            return (s ?? "").Replace("\n", "\\n");
        }
    }
}
