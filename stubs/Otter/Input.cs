// Stand-in for Otter's input: keys and mouse buttons come from the input script (one line per frame),
// buttons and axes read them, sessions hold a controller and saved data.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Otter
{
    public enum Key
    {
        Unknown = -1,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Num0, Num1, Num2, Num3, Num4, Num5, Num6, Num7, Num8, Num9,
        Escape, LControl, LShift, LAlt, LSystem, RControl, RShift, RAlt, RSystem, Menu, LBracket, RBracket,
        SemiColon, Comma, Period, Quote, Slash, BackSlash, Tilde, Equal, Dash,
        Space, Return, Back, Tab, PageUp, PageDown, End, Home, Insert, Delete,
        Add, Subtract, Multiply, Divide, Left, Right, Up, Down,
        Numpad0, Numpad1, Numpad2, Numpad3, Numpad4, Numpad5, Numpad6, Numpad7, Numpad8, Numpad9,
        F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15, Pause, KeyCount,
        Enter = Return,
        Any = 1000
    }

    public enum MouseButton { Left, Right, Middle, XButton1, XButton2, ButtonCount }

    // a joystick axis read as a button, one per direction, numbered from 100 as in Otter; the axis
    // number is (value - XPlus) / 2
    public enum AxisButton { XPlus = 100, XMinus, YPlus, YMinus, ZPlus, ZMinus, RPlus, RMinus, UPlus, UMinus, VPlus, VMinus, PovXPlus, PovXMinus, PovYPlus, PovYMinus }

    // what the input script holds this frame, asked directly (script tokens JoyNButtonB and JoyNAxisA=V
    // are joystick N's button B and axis A at V, from -100 to 100)
    public class Input
    {
        public static Input Instance;
        // an axis pushed at least this far counts as a held axis button
        const float axisThreshold = 50;
        internal Game game;

        public Input(Game game)
        {
            Instance = this;
            this.game = game;
        }

        public bool KeyDown(Key key) => Button.KeyHeld(game.held, key);
        public bool KeyPressed(Key key) => KeyDown(key) && !Button.KeyHeld(game.heldBefore, key);
        public bool MouseButtonPressed(MouseButton button) => game.held.Contains("Mouse" + button) && !game.heldBefore.Contains("Mouse" + button);
        public bool ButtonPressed(int button, int joystick = 0) => game.held.Contains(JoyButtonToken(button, joystick)) && !game.heldBefore.Contains(JoyButtonToken(button, joystick));
        public bool ButtonPressed(AxisButton button, int joystick = 0) => AxisButtonHeld(game.axes, button, joystick) && !AxisButtonHeld(game.axesBefore, button, joystick);

        internal static string JoyButtonToken(int button, int joystick) => "Joy" + joystick + "Button" + button;
        internal static float AxisValue(Dictionary<string, float> axes, int axis, int joystick) =>
            axes.TryGetValue("Joy" + joystick + "Axis" + axis, out float v) ? v : 0;

        internal static bool AxisButtonHeld(Dictionary<string, float> axes, AxisButton button, int joystick)
        {
            int index = button - AxisButton.XPlus;
            float v = AxisValue(axes, index / 2, joystick);
            return index % 2 == 0 ? v >= axisThreshold : v <= -axisThreshold;
        }
    }

    public class Button
    {
        public List<Key> Keys = new List<Key>();
        public List<MouseButton> MouseButtons = new List<MouseButton>();
        public List<(int button, int joystick)> JoyButtons = new List<(int, int)>();
        readonly List<(AxisButton button, int joystick)> axisButtons = new List<(AxisButton, int)>();
        public bool Down;
        public bool Pressed;
        public bool Released;
        bool? forced;

        public Button AddKey(params Key[] keys)
        {
            Keys.AddRange(keys);
            return this;
        }

        public Button AddMouseButton(params MouseButton[] buttons)
        {
            MouseButtons.AddRange(buttons);
            return this;
        }

        public Button AddJoyButton(int button, int joystick = 0)
        {
            JoyButtons.Add((button, joystick));
            return this;
        }

        public Button AddAxisButton(AxisButton button, int joystick = 0)
        {
            axisButtons.Add((button, joystick));
            return this;
        }

        public void ForceState(bool down) => forced = down;
        public void ReleaseState() => forced = null;

        // held is the set of tokens of one frame: this one (Game.held) or the one before (Game.heldBefore)
        internal static bool KeyHeld(HashSet<string> held, Key key) =>
            key == Key.Any ? held.Any(t => Enum.TryParse<Key>(t, out _)) : held.Contains(key == Key.Return ? "Enter" : key.ToString());

        internal void UpdateState(Game game)
        {
            bool wasDown = Down;
            Down = forced ?? (Keys.Any(k => KeyHeld(game.held, k)) || MouseButtons.Any(m => game.held.Contains("Mouse" + m))
                || JoyButtons.Any(j => game.held.Contains(Input.JoyButtonToken(j.button, j.joystick)))
                || axisButtons.Any(a => Input.AxisButtonHeld(game.axes, a.button, a.joystick)));
            Pressed = Down && !wasDown;
            Released = !Down && wasDown;
        }
    }

    // an axis is read from its keys when asked, unless a state is forced
    public class Axis : Component
    {
        public List<Key> Up = new List<Key>(), Down = new List<Key>(), Left = new List<Key>(), Right = new List<Key>();
        float? forcedX, forcedY;

        public Axis() { }

        public Axis(Key up, Key right, Key down, Key left)
        {
            Up.Add(up);
            Right.Add(right);
            Down.Add(down);
            Left.Add(left);
        }

        public static Axis CreateWASD() => new Axis(Key.W, Key.D, Key.S, Key.A);
        public static Axis CreateArrowKeys() => new Axis(Key.Up, Key.Right, Key.Down, Key.Left);

        static float Held(List<Key> keys) => Game.Instance != null && keys.Any(k => Button.KeyHeld(Game.Instance.held, k)) ? 1 : 0;

        public float X => forcedX ?? Held(Right) - Held(Left);
        public float Y => forcedY ?? Held(Down) - Held(Up);

        public void ForceState(float x, float y)
        {
            forcedX = x;
            forcedY = y;
        }

        public void ForceState(Vector2 xy) => ForceState(xy.X, xy.Y);
        public void ForceStateX(float x) => forcedX = x;
        public void ForceStateY(float y) => forcedY = y;

        public void ReleaseState()
        {
            forcedX = null;
            forcedY = null;
        }
    }

    public class Controller
    {
        public Dictionary<string, Button> Buttons = new Dictionary<string, Button>();

        // a name that is already there throws, as in Otter
        public Controller AddButton(string name)
        {
            Buttons.Add(name, new Button());
            return this;
        }

        public void Clear() => Buttons.Clear();

        // an unknown name throws, as a missing binding should
        public Button Button(string name) => Buttons[name];

        internal void UpdateButtons(Game game)
        {
            foreach (Button b in Buttons.Values) b.UpdateState(game);
        }
    }

    /// <summary>
    /// No buttons are set up here, whereas Otter's ControllerXbox360 comes with its pad's buttons
    /// already defined.
    /// </summary>
    public class ControllerXbox360 : Controller { }

    public class Session
    {
        public Controller Controller = new Controller();
        public DataSaver Data;

        public Session(Game game, string name)
        {
            Data = new DataSaver(name + ".data");
        }
    }

    // string values saved to a plain key=value file in the working directory
    public class DataSaver
    {
        public string DefaultFilename;
        readonly Dictionary<string, string> data = new Dictionary<string, string>();

        public DataSaver(string defaultFilename)
        {
            DefaultFilename = defaultFilename;
        }

        public void SetData(string key, object value) => data[key] = Convert.ToString(value, CultureInfo.InvariantCulture);

        public string GetStringOrDefault(string key, string defaultValue = "")
        {
            if (!data.ContainsKey(key)) data[key] = defaultValue;
            return data[key];
        }

        // an empty or missing filename means the default file
        public void Export(string filename = null)
        {
            File.WriteAllLines(string.IsNullOrEmpty(filename) ? DefaultFilename : filename, data.Select(kv => kv.Key + "=" + kv.Value));
        }

        /// <summary>
        /// The verify argument is ignored and every line with an '=' after its first character is
        /// taken as is, whereas Otter's DataSaver can check the saved data when verify is set.
        /// </summary>
        public void Import(string filename = null, bool verify = false)
        {
            string path = string.IsNullOrEmpty(filename) ? DefaultFilename : filename;
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (eq > 0) data[line.Substring(0, eq)] = line.Substring(eq + 1);
            }
        }
    }
}
