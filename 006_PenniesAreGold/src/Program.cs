/*
 * Entry point. It creates the Otter game, sizes and places its window, and registers a single
 * input session with named buttons. It then starts the game on the Menu scene. Scenes reach the
 * session through Global.PlayerSession and ask for buttons by the string names given here, so
 * renaming a button here means renaming it wherever it is read.
 */
using Otter;
using PenniesAreGold.Utility;

namespace PenniesAreGold
{
    class Program
    {
        static void Main(string[] args)
        {
            // The game renders at 720 by 480 with a target of 60 frames per second and is shown in
            // a 1440 by 960 window, twice that size in each direction.
            Global.GAME = new Game("Pennies Are Gold", 720, 480, 60, false);
            Global.GAME.MouseVisible = true;
            Global.GAME.SetWindow(1440, 960, false, false);
            Global.GAME.WindowX = 420;
            Global.GAME.WindowY = 10;

            // Stored in Global before any scene exists, because the menu, win and lose screens and
            // the sound toggle read their buttons through it.
            Session PlayerSession = Global.PlayerSession = Global.GAME.AddSession("Player");

            // Each button is named after its key, except that Start is Return and the two mouse
            // buttons are LeftMouseClick and RightMouseClick.
            PlayerSession.Controller.AddButton("Start");
            PlayerSession.Controller.Button("Start").AddKey(Key.Return);
            PlayerSession.Controller.AddButton("W");
            PlayerSession.Controller.Button("W").AddKey(Key.W);
            PlayerSession.Controller.AddButton("A");
            PlayerSession.Controller.Button("A").AddKey(Key.A);
            PlayerSession.Controller.AddButton("S");
            PlayerSession.Controller.Button("S").AddKey(Key.S);
            PlayerSession.Controller.AddButton("D");
            PlayerSession.Controller.Button("D").AddKey(Key.D);
            PlayerSession.Controller.AddButton("M");
            PlayerSession.Controller.Button("M").AddKey(Key.M);
            PlayerSession.Controller.AddButton("Up");
            PlayerSession.Controller.Button("Up").AddKey(Key.Up);
            PlayerSession.Controller.AddButton("Down");
            PlayerSession.Controller.Button("Down").AddKey(Key.Down);
            PlayerSession.Controller.AddButton("Right");
            PlayerSession.Controller.Button("Right").AddKey(Key.Right);
            PlayerSession.Controller.AddButton("Left");
            PlayerSession.Controller.Button("Left").AddKey(Key.Left);
            PlayerSession.Controller.AddButton("R");
            PlayerSession.Controller.Button("R").AddKey(Key.R);
            PlayerSession.Controller.AddButton("E");
            PlayerSession.Controller.Button("E").AddKey(Key.E);
            PlayerSession.Controller.AddButton("Space");
            PlayerSession.Controller.Button("Space").AddKey(Key.Space);
            PlayerSession.Controller.AddButton("LeftMouseClick");
            PlayerSession.Controller.Button("LeftMouseClick").AddMouseButton(MouseButton.Left);
            PlayerSession.Controller.AddButton("RightMouseClick");
            PlayerSession.Controller.Button("RightMouseClick").AddMouseButton(MouseButton.Right);

            // Constructed before any scene is created; the object itself is not kept.
            new SoundManager();

            // Menu's constructor runs here, after the session and all buttons exist.
            Global.GAME.FirstScene = new Menu();

            Global.GAME.Start();
        }

    }
}
