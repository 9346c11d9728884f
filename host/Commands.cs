/*
 * Turns one text command line into simulated input or scene actions and prints any result to the
 * console. Execute splits off the verb and dispatches to a handler. Handlers for mouse, key and
 * touch input set state through Input, then call Engine.Step or Engine.RunOnMainLoop in a fixed
 * order, so that message handlers run between the press and the release. Objects are found by path
 * through Host.Find, and world positions become screen points through the main camera. Errors are
 * thrown as exceptions, and Host.Capture turns each one into an "Error:" line.
 */
using System;
using System.Globalization;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Game
{
    public static class Commands
    {
        /// <summary>
        /// Execute prints this text for any verb it does not recognise, including an empty line, so
        /// the text doubles as the usage message.
        /// </summary>
        public const string Help =
            "click <path>            press and release on the object: OnMouseDown, OnMouseUp, then its Button's\n" +
            "                        onClick (uGUI) or the OnClick message (NGUI)\n" +
            "key <KeyCode>           a key pressed and released (e.g. key Escape)\n" +
            "drag <path|x y> <x y>   press on the object (or at a point), move to the point, release\n" +
            "touch pan <dx> <dy>     one finger moved by dx dy screen pixels\n" +
            "touch pinch <d>         two fingers spread apart by d pixels (negative: pinched together)\n" +
            "wait <seconds>          run the game for that long (as fast as it goes)\n" +
            "sleep <seconds>         run the game in real time (for network answers)\n" +
            "show [path]             the hierarchy: names, [inactive], texts, world positions\n" +
            "load <scene>            load a scene (mainmenu, worldmap, gameplay, interstitial)\n" +
            "add <path> <Component> [field=value ...]\n" +
            "                        place a component on an object (made if missing); a value is text, a\n" +
            "                        number, true/false, an enum name, or the path of an object\n" +
            "focus <on|off>          the application gains or loses focus\n" +
            "quit\n";

        /// <summary>
        /// This is the number of interpolated frames used by drag and by both touch gestures. A
        /// gesture's total distance is split evenly across these frames.
        /// </summary>
        private const int MoveFrames = 10;

        /// <summary>
        /// The verb is matched case-insensitively, but arguments are passed on as typed. Click, key
        /// and load get the whole remainder, so a path may contain spaces. Drag, touch and add get
        /// the remainder split on spaces.
        /// </summary>
        public static void Execute(string line)
        {
            line = line.Trim();
            int space = line.IndexOf(' ');
            string verb = space < 0 ? line : line.Substring(0, space);
            string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            // RemoveEmptyEntries lets repeated spaces between arguments collapse. For example,
            // "drag A  1 2" gives args [A, 1, 2].
            string[] args = rest.Length == 0 ? new string[0] : rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            switch (verb.ToLowerInvariant())
            {
                case "click":
                    Click(rest);
                    break;
                case "key":
                    Key(rest);
                    break;
                case "drag":
                    Drag(args);
                    break;
                case "touch":
                    Touch(args);
                    break;
                case "wait":
                    // The duration is clamped to at least one frame time, so "wait 0" still
                    // advances the engine once.
                    Engine.Run(Math.Max(Number(rest), Engine.FrameTime));
                    break;
                case "sleep":
                    Sleep(Number(rest));
                    break;
                case "show":
                    // The engine is stepped once before the hierarchy is printed.
                    Engine.Step();
                    Console.Write(Host.Show(rest));
                    break;
                case "load":
                    // Two steps follow the load so the registered builder for the scene has run
                    // before the next command looks for objects.
                    Application.LoadLevel(rest);
                    Engine.Step();
                    Engine.Step();
                    break;
                case "add":
                    AddComponent(args);
                    break;
                case "focus":
                    // Only the exact text "on" or "true" gives focus. Any other argument,
                    // including "On", sends a loss of focus.
                    Engine.SendApplicationFocus(rest == "on" || rest == "true");
                    Engine.Step();
                    break;
                case "quit":
                    // This only sets a flag. Host.Run checks it through Host.Quit before reading
                    // the next line.
                    Host.quitCommand = true;
                    break;
                default:
                    Console.Write(Help);
                    break;
            }
        }

        /// <summary>
        /// The invariant culture means "0.5" always parses with a dot. Text that is not a number
        /// throws FormatException, and Capture reports it as an error line.
        /// </summary>
        private static float Number(string s)
        {
            return float.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A missing object throws, but an inactive one only prints a warning and is still
        /// returned, so commands can act on hidden objects.
        /// </summary>
        private static GameObject Required(string path)
        {
            GameObject go = Host.Find(path);
            if (go == null)
            {
                throw new ArgumentException("No object at " + path);
            }
            if (!go.activeInHierarchy)
            {
                Console.WriteLine(path + " is inactive");
            }
            return go;
        }

        /// <summary>
        /// The input's z is dropped before projecting, and the result's z is set to 0. Without a
        /// camera tagged MainCamera, every point maps to the screen origin.
        /// </summary>
        public static Vector3 ScreenPoint(Vector3 world)
        {
            Camera camera = Camera.main;
            if (camera == null)
            {
                return Vector3.zero;
            }
            Vector3 p = camera.WorldToScreenPoint(new Vector3(world.x, world.y, 0f));
            return new Vector3(p.x, p.y, 0f);
        }

        /// <summary>
        /// The mouse is first placed at the object, unpressed, and the engine is stepped.
        /// OnMouseDown then runs while the button is still up. The button is marked held and
        /// stepped before OnMouseUp and the click, so the code sees a press in between.
        /// </summary>
        public static void Click(string path)
        {
            GameObject go = Required(path);
            Vector3 point = ScreenPoint(go.transform.position);
            Input.SetMouse(point, false);
            Engine.Step();
            Engine.RunOnMainLoop(() => go.SendMessage("OnMouseDown"));
            Input.SetMouse(point, true);
            Engine.Step();
            Engine.RunOnMainLoop(() =>
            {
                go.SendMessage("OnMouseUp");
                // A uGUI Button takes the click through OnPointerClick at the same screen point.
                // Only objects without one get the OnClick message.
                Button button = go.GetComponent<Button>();
                if (button != null)
                {
                    button.OnPointerClick(new PointerEventData { position = point });
                }
                else
                {
                    go.SendMessage("OnClick");
                }
            });
            // After the button is released, two steps give the click's handlers a chance to take
            // effect before the next command.
            Input.SetMouse(point, false);
            Engine.Step();
            Engine.Step();
        }

        public static void Key(string name)
        {
            // The name is matched ignoring case, so "escape" works. An unknown name throws
            // ArgumentException.
            var key = (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
            Input.PressKey(key);
            Engine.Step();
        }

        /// <summary>
        /// The last two arguments are always the target's world x and y. Whatever comes before them
        /// is either two numbers or an object path. For example, "drag Canvas/Big Button 3 4" fails
        /// to parse "Canvas/Big", so it rejoins the path as "Canvas/Big Button".
        /// </summary>
        public static void Drag(string[] args)
        {
            if (args.Length < 3)
            {
                throw new ArgumentException("drag <path|x y> <x y>");
            }
            float toX = Number(args[args.Length - 2]);
            float toY = Number(args[args.Length - 1]);
            GameObject go = null;
            Vector3 from;
            // The pair is read as a start point only when there are exactly four arguments and
            // both leading ones parse. Those are world coordinates, and they go through
            // ScreenPoint just like the target.
            if (args.Length == 4 && float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float fromX)
                && float.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float fromY))
            {
                from = ScreenPoint(new Vector3(fromX, fromY, 0f));
            }
            else
            {
                go = Required(string.Join(" ", args, 0, args.Length - 2));
                from = ScreenPoint(go.transform.position);
            }
            Vector3 to = ScreenPoint(new Vector3(toX, toY, 0f));

            Input.SetMouse(from, false);
            Engine.Step();
            if (go != null)
            {
                Engine.RunOnMainLoop(() => go.SendMessage("OnMouseDown"));
            }
            Input.SetMouse(from, true);
            Engine.Step();
            // Step i places the pointer at i/10 of the way, so the last move lands exactly on the
            // target with the button still held.
            for (int i = 1; i <= MoveFrames; i++)
            {
                Input.SetMouse(Vector3.Lerp(from, to, (float)i / MoveFrames), true);
                Engine.Step();
            }
            // Two extra held steps at the target come before OnMouseUp and the release.
            Engine.Step();
            Engine.Step();
            // The mouse messages go only to an object being dragged. A drag from a bare point
            // moves the pointer alone.
            if (go != null)
            {
                Engine.RunOnMainLoop(() => go.SendMessage("OnMouseUp"));
            }
            Input.SetMouse(to, false);
            Engine.Step();
            Engine.Step();
        }

        /// <summary>
        /// Both gestures start at the screen centre and move by equal steps over MoveFrames frames.
        /// Each frame reports only Moved touches.
        /// </summary>
        public static void Touch(string[] args)
        {
            var centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
            if (args.Length == 3 && args[0] == "pan")
            {
                // The offset is split into ten steps. For example, "pan 50 -20" moves the finger
                // by (5, -2) each frame, ending 50 right and 20 down.
                Vector2 step = new Vector2(Number(args[1]), Number(args[2])) / MoveFrames;
                Vector2 position = centre;
                for (int i = 0; i < MoveFrames; i++)
                {
                    position += step;
                    Input.SetTouches(new UnityEngine.Touch { fingerId = 0, position = position, deltaPosition = step, phase = TouchPhase.Moved });
                    Engine.Step();
                }
            }
            else if (args.Length == 2 && args[0] == "pinch")
            {
                float spread = Number(args[1]);
                Vector2 step = new Vector2(spread / 2f / MoveFrames, 0f);
                // The fingers start 100 + |d|/2 from the centre on each side, and each moves
                // outward by d/20 per frame. For d = 40 the gap grows from 240 to 280. For d = -40
                // it shrinks from 240 to 200, so the fingers never cross.
                Vector2 half = new Vector2(100f + Math.Abs(spread) / 2f, 0f);
                Vector2 a = centre - half;
                Vector2 b = centre + half;
                for (int i = 0; i < MoveFrames; i++)
                {
                    a -= step;
                    b += step;
                    Input.SetTouches(
                        new UnityEngine.Touch { fingerId = 0, position = a, deltaPosition = -step, phase = TouchPhase.Moved },
                        new UnityEngine.Touch { fingerId = 1, position = b, deltaPosition = step, phase = TouchPhase.Moved });
                    Engine.Step();
                }
            }
            else
            {
                throw new ArgumentException("touch pan <dx> <dy> | touch pinch <d>");
            }
            // Clearing the touches and stepping once lifts every finger.
            Input.SetTouches();
            Engine.Step();
        }

        /// <summary>
        /// Each frame steps once and then blocks the thread for one frame time. The count is
        /// rounded up and is at least 1. For example, with a frame time of 0.02 s, 0.05 s gives
        /// ceil(2.5) = 3 steps, and 0 s gives 1 step.
        /// </summary>
        public static void Sleep(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / Engine.FrameTime));
            for (int i = 0; i < frames; i++)
            {
                Engine.Step();
                Thread.Sleep(TimeSpan.FromSeconds(Engine.FrameTime));
            }
        }

        /// <summary>
        /// The arguments are the path, the type name, then name=value pairs. The type is resolved
        /// before anything is created, so an unknown type leaves the scene unchanged.
        /// </summary>
        public static void AddComponent(string[] args)
        {
            if (args.Length < 2)
            {
                throw new ArgumentException("add <path> <Component> [field=value ...]");
            }
            Type type = FindType(args[1]);
            GameObject go = Host.Find(args[0]);
            bool made = go == null;
            if (made)
            {
                // A newly made leaf stays inactive until every field has been set, so the
                // component's fields are filled in before the object becomes active.
                go = Make(args[0]);
            }
            Component component = Wire.Add(go, type);
            for (int i = 2; i < args.Length; i++)
            {
                int eq = args[i].IndexOf('=');
                string field = args[i].Substring(0, eq);
                string value = args[i].Substring(eq + 1);
                // When the field's type derives from UnityEngine.Object, the value is read as a
                // path and resolved through Required. Otherwise the raw text goes to Wire.Set.
                if (typeof(UnityEngine.Object).IsAssignableFrom(Wire.FieldType(component, field)))
                {
                    Wire.Set(component, field, Required(value));
                }
                else
                {
                    Wire.Set(component, field, value);
                }
            }
            // Only an object made here is activated. An existing object keeps its active state.
            if (made)
            {
                go.SetActive(true);
            }
            Engine.Step();
        }

        /// <summary>
        /// This walks the path one segment at a time and reuses any prefix that Host.Find already
        /// resolves. For example, for "A/B/C" with A present, it creates B under A and C under B.
        /// The first segment is created at scene root, because its parent is null.
        /// </summary>
        private static GameObject Make(string path)
        {
            string[] parts = path.Trim('/').Split('/');
            Transform parent = null;
            string sofar = "";
            for (int i = 0; i < parts.Length; i++)
            {
                sofar = i == 0 ? parts[0] : sofar + "/" + parts[i];
                GameObject existing = Host.Find(sofar);
                if (existing == null)
                {
                    existing = new GameObject(parts[i]);
                    if (i == parts.Length - 1)
                    {
                        // Only a newly created final segment is deactivated. Intermediate objects
                        // it creates stay active.
                        existing.SetActive(false);
                    }
                    // Passing false keeps the new object's local position, rotation and scale
                    // rather than its world values.
                    existing.transform.SetParent(parent, false);
                }
                parent = existing.transform;
            }
            return parent.gameObject;
        }

        /// <summary>
        /// The game assembly is searched before the one that defines Component. A type matches by
        /// short or full name and must derive from Component, and the first match wins.
        /// </summary>
        private static Type FindType(string name)
        {
            foreach (System.Reflection.Assembly assembly in new[] { typeof(GameApplication).Assembly, typeof(Component).Assembly })
            {
                foreach (Type t in assembly.GetTypes())
                {
                    if ((t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t))
                    {
                        return t;
                    }
                }
            }
            throw new ArgumentException("No component type " + name);
        }
    }
}
