/*
 * Holds the default input bindings for four players and a pause controller as static tables that
 * map action names to key-name strings, and turns those key names into integer codes. Constructing
 * a Controllers fills every table by calling the five Add methods. The tables are static, so the
 * whole program shares one set of bindings rather than each instance having its own. Each value is
 * a name such as "Key.W", which TranslateInputKeysForInts maps to an Otter key or mouse value, a
 * joystick button or axis number, or -1 when the name is not recognised.
 */
using System.Collections.Generic;
using Otter;

namespace RalnoTro.entities.Controllers
{
    /// <summary>
    /// The class has no instance state; an instance exists only to run the constructor that fills
    /// the static tables.
    /// </summary>
    class Controllers
    {





        /// <summary>
        /// Each Add method uses Dictionary.Add, so the constructor must run only once per process:
        /// a second construction adds the same action names again and throws ArgumentException. The
        /// static dictionaries already exist from their field initializers when this runs, so the
        /// order of the five calls does not matter.
        /// </summary>
        public Controllers()
        {
            //To add more COntrollers do the two things below Below
            AddPlayerOneKeys();

            AddPlayerTwoKeys();

            AddPlayerThreeKeys();

            AddPlayerFourKeys();

            // The pause table is filled last and reuses player one's keyboard keys under its own
            // PP-prefixed names.
            AddPausePersonKeys();

        }



        /// <summary>
        /// Matches the name by exact, case-sensitive string comparison, testing the cases in order
        /// and returning at the first hit; a null, empty or misspelled name falls through to -1.
        /// The result does not say which device it belongs to, so a caller must already know
        /// whether it passed a mouse, keyboard or joystick name.
        /// </summary>
        public static int TranslateInputKeysForInts(string key)
        {

            #region mouse
            // Mouse and keyboard names return an Otter enum value cast to int, so a number from
            // here is only meaningful together with the enum it came from.
            if (key == "MouseButton.Left") return (int)MouseButton.Left;
            if (key == "MouseButton.Right") return (int)MouseButton.Right;
            if (key == "MouseButton.Middle") return (int)MouseButton.Middle;
            if (key == "MouseButton.XButton1") return (int)MouseButton.XButton1;
            if (key == "MouseButton.XButton2") return (int)MouseButton.XButton2;
            if (key == "MouseButton.ButtonCount") return (int)MouseButton.ButtonCount;
            #endregion
            #region keys
            // Key names are "Key." followed by the Otter enum member name, e.g. "Key.Numpad5"
            // returns (int)Key.Numpad5; the binding tables below store names in this same
            // spelling.
            if (key == "Key.Unknown") return (int)Key.Unknown;
            if (key == "Key.A") return (int)Key.A;
            if (key == "Key.B") return (int)Key.B;
            if (key == "Key.C") return (int)Key.C;
            if (key == "Key.D") return (int)Key.D;
            if (key == "Key.E") return (int)Key.E;
            if (key == "Key.F") return (int)Key.F;
            if (key == "Key.G") return (int)Key.G;
            if (key == "Key.H") return (int)Key.H;
            if (key == "Key.I") return (int)Key.I;
            if (key == "Key.J") return (int)Key.J;
            if (key == "Key.K") return (int)Key.K;
            if (key == "Key.L") return (int)Key.L;
            if (key == "Key.M") return (int)Key.M;
            if (key == "Key.N") return (int)Key.N;
            if (key == "Key.O") return (int)Key.O;
            if (key == "Key.P") return (int)Key.P;
            if (key == "Key.Q") return (int)Key.Q;
            if (key == "Key.R") return (int)Key.R;
            if (key == "Key.S") return (int)Key.S;
            if (key == "Key.T") return (int)Key.T;
            if (key == "Key.U") return (int)Key.U;
            if (key == "Key.V") return (int)Key.V;
            if (key == "Key.W") return (int)Key.W;
            if (key == "Key.X") return (int)Key.X;
            if (key == "Key.Y") return (int)Key.Y;
            if (key == "Key.Z") return (int)Key.Z;
            if (key == "Key.Num0") return (int)Key.Num0;
            if (key == "Key.Num1") return (int)Key.Num1;
            if (key == "Key.Num2") return (int)Key.Num2;
            if (key == "Key.Num3") return (int)Key.Num3;
            if (key == "Key.Num4") return (int)Key.Num4;
            if (key == "Key.Num5") return (int)Key.Num5;
            if (key == "Key.Num6") return (int)Key.Num6;
            if (key == "Key.Num7") return (int)Key.Num7;
            if (key == "Key.Num8") return (int)Key.Num8;
            if (key == "Key.Num9") return (int)Key.Num9;
            if (key == "Key.Escape") return (int)Key.Escape;
            if (key == "Key.LControl") return (int)Key.LControl;
            if (key == "Key.LShift") return (int)Key.LShift;
            if (key == "Key.LAlt") return (int)Key.LAlt;
            if (key == "Key.LSystem") return (int)Key.LSystem;
            if (key == "Key.RControl") return (int)Key.RControl;
            if (key == "Key.RShift") return (int)Key.RShift;
            if (key == "Key.RAlt") return (int)Key.RAlt;
            if (key == "Key.RSystem") return (int)Key.RSystem;
            if (key == "Key.Menu") return (int)Key.Menu;
            if (key == "Key.LBracket") return (int)Key.LBracket;
            if (key == "Key.RBracket") return (int)Key.RBracket;
            if (key == "Key.SemiColon") return (int)Key.SemiColon;
            if (key == "Key.Comma") return (int)Key.Comma;
            if (key == "Key.Period") return (int)Key.Period;
            if (key == "Key.Quote") return (int)Key.Quote;
            if (key == "Key.Slash") return (int)Key.Slash;
            if (key == "Key.BackSlash") return (int)Key.BackSlash;
            if (key == "Key.Tilde") return (int)Key.Tilde;
            if (key == "Key.Equal") return (int)Key.Equal;
            if (key == "Key.Dash") return (int)Key.Dash;
            if (key == "Key.Space") return (int)Key.Space;
            if (key == "Key.Return") return (int)Key.Return;
            if (key == "Key.Back") return (int)Key.Back;
            if (key == "Key.Tab") return (int)Key.Tab;
            if (key == "Key.PageUp") return (int)Key.PageUp;
            if (key == "Key.PageDown") return (int)Key.PageDown;
            if (key == "Key.End") return (int)Key.End;
            if (key == "Key.Home") return (int)Key.Home;
            if (key == "Key.Insert") return (int)Key.Insert;
            if (key == "Key.Delete") return (int)Key.Delete;
            if (key == "Key.Add") return (int)Key.Add;
            if (key == "Key.Subtract") return (int)Key.Subtract;
            if (key == "Key.Multiply") return (int)Key.Multiply;
            if (key == "Key.Divide") return (int)Key.Divide;
            if (key == "Key.Left") return (int)Key.Left;
            if (key == "Key.Right") return (int)Key.Right;
            if (key == "Key.Up") return (int)Key.Up;
            if (key == "Key.Down") return (int)Key.Down;
            if (key == "Key.Numpad0") return (int)Key.Numpad0;
            if (key == "Key.Numpad1") return (int)Key.Numpad1;
            if (key == "Key.Numpad2") return (int)Key.Numpad2;
            if (key == "Key.Numpad3") return (int)Key.Numpad3;
            if (key == "Key.Numpad4") return (int)Key.Numpad4;
            if (key == "Key.Numpad5") return (int)Key.Numpad5;
            if (key == "Key.Numpad6") return (int)Key.Numpad6;
            if (key == "Key.Numpad7") return (int)Key.Numpad7;
            if (key == "Key.Numpad8") return (int)Key.Numpad8;
            if (key == "Key.Numpad9") return (int)Key.Numpad9;
            if (key == "Key.F1") return (int)Key.F1;
            if (key == "Key.F2") return (int)Key.F2;
            if (key == "Key.F3") return (int)Key.F3;
            if (key == "Key.F4") return (int)Key.F4;
            if (key == "Key.F5") return (int)Key.F5;
            if (key == "Key.F6") return (int)Key.F6;
            if (key == "Key.F7") return (int)Key.F7;
            if (key == "Key.F8") return (int)Key.F8;
            if (key == "Key.F9") return (int)Key.F9;
            if (key == "Key.F10") return (int)Key.F10;
            if (key == "Key.F11") return (int)Key.F11;
            if (key == "Key.F12") return (int)Key.F12;
            if (key == "Key.F13") return (int)Key.F13;
            if (key == "Key.F14") return (int)Key.F14;
            if (key == "Key.F15") return (int)Key.F15;
            if (key == "Key.Pause") return (int)Key.Pause;
            if (key == "Key.KeyCount") return (int)Key.KeyCount;
            #endregion
            #region joystick
            // Joystick buttons have no enum here; the number is written directly, from 0 for
            // JoyButtonA up to 15 for JoyButton15.
            if (key == "JoyButtonA") return 0;
            if (key == "JoyButtonB") return 1;
            if (key == "JoyButtonX") return 2;
            if (key == "JoyButtonY") return 3;
            if (key == "JoyButtonLB") return 4;
            if (key == "JoyButtonRB") return 5;
            if (key == "JoyButtonBack") return 6;
            if (key == "JoyButtonStart") return 7;
            if (key == "JoyButtonLSC") return 8;
            if (key == "JoyButtonRSC") return 9;
            if (key == "JoyButton10") return 10;
            if (key == "JoyButton11") return 11;
            if (key == "JoyButton12") return 12;
            if (key == "JoyButton13") return 13;
            if (key == "JoyButton14") return 14;
            if (key == "JoyButton15") return 15;
            // Axes are offset by 100 so an axis code never equals a button code: JoyAxis3 returns
            // 100 + 3 = 103.
            if (key == "JoyAxis0") return 100;
            if (key == "JoyAxis1") return 101;
            if (key == "JoyAxis2") return 102;
            if (key == "JoyAxis3") return 103;
            if (key == "JoyAxis4") return 104;
            if (key == "JoyAxis5") return 105;
            if (key == "JoyAxis6") return 106;
            if (key == "JoyAxis7") return 107;
            if (key == "JoyAxis8") return 108;
            if (key == "JoyAxis9") return 109;
            if (key == "JoyAxis10") return 110;
            if (key == "JoyAxis11") return 111;
            if (key == "JoyAxis12") return 112;
            if (key == "JoyAxis13") return 113;
            if (key == "JoyAxis14") return 114;
            if (key == "JoyAxis15") return 115;
            #endregion
            #region any
            // Key.Any returns 1000, above every joystick button and axis code in this method, so
            // it cannot be confused with one of them.
            if (key == "Key.Any") return 1000;

            #endregion
            // A caller should check for -1 before using the result as a key, button or axis.
            return -1;
        }


        /// <summary>
        /// Player one has the fullest set: movement on W, A, S and D, fire and jump, plus start,
        /// mute, escape and two testing bindings that players two to four lack.
        /// </summary>
        public static void AddPlayerOneKeys()
        {
            PlayerOneKeys.Add("P1Up", "Key.W");
            PlayerOneKeys.Add("P1Down", "Key.S");
            PlayerOneKeys.Add("P1Left", "Key.A");
            PlayerOneKeys.Add("P1Right", "Key.D");

            PlayerOneKeys.Add("P1Fire", "Key.Z");
            PlayerOneKeys.Add("P1Jump", "Key.X");
            PlayerOneKeys.Add("P1Start", "Key.Return");
            PlayerOneKeys.Add("P1Mute", "Key.M");
            PlayerOneKeys.Add("P1Testing", "Key.R");
            PlayerOneKeys.Add("P1Testing2", "Key.Q");
            PlayerOneKeys.Add("P1Escape", "Key.Escape");
            // This entry holds a joystick index as text, not an input name, so passing it to
            // TranslateInputKeysForInts returns -1; player one uses index 0.
            PlayerOneKeys.Add("P1JoystickNumber", "0");


        }

        /// <summary>
        /// Player two is bound to the numeric keypad, with Numpad5 as up above Numpad2 as down, and
        /// uses joystick index 1.
        /// </summary>
        public static void AddPlayerTwoKeys()
        {
            PlayerTwoKeys.Add("P2Up", "Key.Numpad5");
            PlayerTwoKeys.Add("P2Down", "Key.Numpad2");
            PlayerTwoKeys.Add("P2Left", "Key.Numpad1");
            PlayerTwoKeys.Add("P2Right", "Key.Numpad3");

            PlayerTwoKeys.Add("P2Fire", "Key.Subtract");
            PlayerTwoKeys.Add("P2Jump", "Key.Multiply");
            PlayerTwoKeys.Add("P2JoystickNumber", "1");

        }

        /// <summary>
        /// Player three uses the arrow keys, with Slash and RShift for fire and jump, and joystick
        /// index 2.
        /// </summary>
        public static void AddPlayerThreeKeys()
        {
            PlayerThreeKeys.Add("P3Up", "Key.Up");
            PlayerThreeKeys.Add("P3Down", "Key.Down");
            PlayerThreeKeys.Add("P3Left", "Key.Left");
            PlayerThreeKeys.Add("P3Right", "Key.Right");

            PlayerThreeKeys.Add("P3Fire", "Key.Slash");
            PlayerThreeKeys.Add("P3Jump", "Key.RShift");
            PlayerThreeKeys.Add("P3JoystickNumber", "2");

        }

        /// <summary>
        /// Player four uses G, B, V and N as a movement cluster, with Comma and Period for fire and
        /// jump, and joystick index 3.
        /// </summary>
        public static void AddPlayerFourKeys()
        {
            PlayerFourKeys.Add("P4Up", "Key.G");
            PlayerFourKeys.Add("P4Down", "Key.B");
            PlayerFourKeys.Add("P4Left", "Key.V");
            PlayerFourKeys.Add("P4Right", "Key.N");

            PlayerFourKeys.Add("P4Fire", "Key.Comma");
            PlayerFourKeys.Add("P4Jump", "Key.Period");
            PlayerFourKeys.Add("P4JoystickNumber", "3");

        }

        /// <summary>
        /// Every pause binding copies player one's key string under a PP-prefixed name, including
        /// joystick index 0, so both tables name the same keys.
        /// </summary>
        public static void AddPausePersonKeys()
        {
            PausePersonKeys.Add("PPUp", "Key.W");
            PausePersonKeys.Add("PPDown", "Key.S");
            PausePersonKeys.Add("PPLeft", "Key.A");
            PausePersonKeys.Add("PPRight", "Key.D");

            PausePersonKeys.Add("PPFire", "Key.Z");
            PausePersonKeys.Add("PPJump", "Key.X");
            PausePersonKeys.Add("PPStart", "Key.Return");
            PausePersonKeys.Add("PPMute", "Key.M");
            PausePersonKeys.Add("PPTesting", "Key.R");
            PausePersonKeys.Add("PPTesting2", "Key.Q");
            PausePersonKeys.Add("PPEscape", "Key.Escape");
            PausePersonKeys.Add("PPJoystickNumber", "0");

        }
        /// <summary>
        /// Table keys are action names prefixed with their owner (P1, P2, P3, P4 or PP), so names
        /// never collide between tables. Values are key names in the form TranslateInputKeysForInts
        /// accepts, or a joystick index for the JoystickNumber entry. These public static tables
        /// stay empty until a Controllers is constructed.
        /// </summary>
        public static Dictionary<string, string> PlayerOneKeys = new Dictionary<string, string>();

        public static Dictionary<string, string> PlayerTwoKeys = new Dictionary<string, string>();

        public static Dictionary<string, string> PlayerThreeKeys = new Dictionary<string, string>();

        public static Dictionary<string, string> PlayerFourKeys = new Dictionary<string, string>();

        public static Dictionary<string, string> PausePersonKeys = new Dictionary<string, string>();



    }
}
