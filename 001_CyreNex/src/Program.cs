using System.Runtime.CompilerServices;
using Otter;
using CyreNex.Scenes;
using CyreNex.Utilities;

namespace CyreNex
{
    class Program
    {
        static void Main(string[] args)
        {


            // defines the game, game title, window size, framerate
            // and whether the game should start in fullscreen or not.
            Global.GAME = new Game("Telberio's Marvelous Adventure", 720, 480, 60, false);
            Global.GAME.MouseVisible = true;
            Global.GAME.SetWindow(Global.MW, Global.MH, false, false);
            // Window position on the desktop, in screen pixels.
            Global.GAME.WindowX = 420;
            Global.GAME.WindowY = 10;

            // creates a new session (games are split into sessions to allow easy multiplayer)

            #region Player Controller
            Session session = Global.PlayerSession = Global.GAME.AddSession("Player");
            // adds a Start button, bound to the enter key. 
            session.Controller.AddButton("Start");
            session.Controller.Button("Start").AddKey(Key.Enter);

            // adds a button called W, using Key.W
            session.Controller.AddButton("W");
            session.Controller.Button("W").AddKey(Key.W);

            // adds a button called A, using Key.A
            session.Controller.AddButton("A");
            session.Controller.Button("A").AddKey(Key.A);

            // adds a button called S, using Key.S
            session.Controller.AddButton("S");
            session.Controller.Button("S").AddKey(Key.S);

            // adds a button called D, using Key.D
            session.Controller.AddButton("D");
            session.Controller.Button("D").AddKey(Key.D);

            // adds a button called M, using Key.M
            session.Controller.AddButton("M");
            session.Controller.Button("M").AddKey(Key.M);

            // adds a button called R, using Key.R
            session.Controller.AddButton("R");
            session.Controller.Button("R").AddKey(Key.R);

            // adds a button called E, using Key.E
            session.Controller.AddButton("E");
            session.Controller.Button("E").AddKey(Key.E);

            session.Controller.AddButton("Space");
            session.Controller.Button("Space").AddKey(Key.Space);

            // adds a button called LeftMouseClick, using MouseButton.Left
            session.Controller.AddButton("LeftMouseClick");
            session.Controller.Button("LeftMouseClick").AddMouseButton(MouseButton.Left);

            // adds a button called RightMouseClick, using MouseButton.Right
            session.Controller.AddButton("RightMouseClick");
            session.Controller.Button("RightMouseClick").AddMouseButton(MouseButton.Right);
            #endregion

            #region Player2 Controller
            // A second session on the arrow keys, with its own controller and button names.
            Session session2 = Global.Player2Session = Global.GAME.AddSession("Player2");
            // adds a Up button, bound to the up arrow key.
            session2.Controller.AddButton("Up");
            session2.Controller.Button("Up").AddKey(Key.Up);

            // adds a Down button, bound to the down arrow key.
            session2.Controller.AddButton("Down");
            session2.Controller.Button("Down").AddKey(Key.Down);

            // adds a Right button, bound to the right arrow key.
            session2.Controller.AddButton("Right");
            session2.Controller.Button("Right").AddKey(Key.Right);

            // adds a Left button, bound to the left arrow key
            session2.Controller.AddButton("Left");
            session2.Controller.Button("Left").AddKey(Key.Left);
            #endregion

            // Constructing the manager fills the static sound table. This must happen before any
            // scene plays a sound, and only once, because Dictionary.Add throws on a repeated key.
            new SoundManager();

            
            // sets the game's first scene to a Scene instance
            Global.GAME.FirstScene = new TitleScreen();

            // finally, starts the game!
            Global.GAME.Start();
        }
    }
}
