/*
 * Entry point. It creates the Otter game at 720 by 480, shows its window at double that size at a
 * fixed screen position, and adds two sessions. It then binds keys and both mouse buttons to named
 * buttons on the first session's controller. Next it builds a SoundManager, whose constructor
 * fills the static sound table, sets LevelOne as the first scene and starts the game. The order
 * matters: Global.GAME must exist before any session is added, and everything has to be set up
 * before Start.
 */
using Otter;
using SuperRefluxPowergridDefense_.Scenes;
using SuperRefluxPowergridDefense_.entities;

namespace SuperRefluxPowergridDefense_
{
    class Program
    {
        static void Main(string[] args)
        {
            // Every later line goes through Global.GAME, so the game must be created first.
            Global.GAME = new Game("SuperRefluxPowergridDefense!", Global.MW, Global.MH);

            Global.GAME.MouseVisible = true;
            // Shows the 720 by 480 frame in a 1440 by 960 window; the false keeps it windowed
            // rather than fullscreen.
            Global.GAME.SetWindow(Global.MW * 2, Global.MH * 2, false);
            // Screen position of the window's top-left corner, in pixels.
            Global.GAME.WindowX = 420;
            Global.GAME.WindowY = 10;

            // The chained assignment stores each session in Global and keeps a local copy for the
            // bindings below.
            Session player = Global.PlayerSession = Global.GAME.AddSession("Player");
            Session player2 = Global.Player2Session = Global.GAME.AddSession("Player2");

            // A button has to be added by name before Button(name) can find it and bind a key;
            // code that reads input must use these same names.
            player.Controller.AddButton("Enter");
            player.Controller.Button("Enter").AddKey(Key.Return);

            player.Controller.AddButton("M");
            player.Controller.Button("M").AddKey(Key.M);

            //To create top-down controls
            player.Controller.AddButton("W");
            player.Controller.Button("W").AddKey(Key.W);

            player.Controller.AddButton("A");
            player.Controller.Button("A").AddKey(Key.A);

            player.Controller.AddButton("S");
            player.Controller.Button("S").AddKey(Key.S);

            player.Controller.AddButton("D");
            player.Controller.Button("D").AddKey(Key.D);

            //To create Platformer controls;
            player.Controller.AddButton("Up");
            player.Controller.Button("Up").AddKey(Key.Up);

            player.Controller.AddButton("Down");
            player.Controller.Button("Down").AddKey(Key.Down);

            player.Controller.AddButton("Right");
            player.Controller.Button("Right").AddKey(Key.Right);

            player.Controller.AddButton("Left");
            player.Controller.Button("Left").AddKey(Key.Left);

            player.Controller.AddButton("R");
            player.Controller.Button("R").AddKey(Key.R);

            player.Controller.AddButton("E");
            player.Controller.Button("E").AddKey(Key.E);

            player.Controller.AddButton("Space");
            player.Controller.Button("Space").AddKey(Key.Space);

            // Mouse buttons bind the same way keys do, through AddMouseButton instead of AddKey.
            player.Controller.AddButton("LeftMouseClick");
            player.Controller.Button("LeftMouseClick").AddMouseButton(MouseButton.Left);

            player.Controller.AddButton("RightMouseClick");
            player.Controller.Button("RightMouseClick").AddMouseButton(MouseButton.Right);
            
            // The instance is not kept; what matters is that its constructor fills the static
            // SoundManager.sounds table. A second construction would throw, because Dictionary.Add
            // rejects a key that is already present.
            new SoundManager();

            // LevelOne is the scene the game shows once it starts.
            Global.GAME.FirstScene = new LevelOne();

            // All setup must come before this call.
            Global.GAME.Start();
        }
    }
}
