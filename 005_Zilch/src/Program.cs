/*
 * Creates the Otter game at 720 by 480 and 60 frames per second and shows it in a 1440 by 960
 * window with the mouse visible. It then binds the input buttons and starts with the title screen.
 * Scenes read input by button name through Global.PlayerSession, so the names added here are the
 * ones scenes must ask for.
 */
using Otter;
using Zilch.Scenes;
using Zilch.Utilities;

namespace Zilch
{
    internal class Program
    {
        private static void Main(string[] args)
        {

            // The game is stored in Global before anything else, because scenes reach it only
            // through Global.GAME.
            Global.GAME = new Game("Zilch", Global.I_MW, Global.I_MH, 60, false);
            Global.GAME.MouseVisible = true;
            Global.GAME.SetWindow(Global.MW, Global.MH, false, false);
            Global.GAME.WindowX = 420;
            Global.GAME.WindowY = 10;

     
            // CONTROLS GO HERE
            Global.PlayerSession = Global.GAME.AddSession("Player");
            // Each button is first created and then given its key, and scene code must use these
            // exact names, for example "Start" for Enter.
            Global.PlayerSession.Controller.AddButton("Start");
            Global.PlayerSession.Controller.Button("Start").AddKey(Key.Enter);
            Global.PlayerSession.Controller.AddButton("W");
            Global.PlayerSession.Controller.Button("W").AddKey(Key.W);
            Global.PlayerSession.Controller.AddButton("A");
            Global.PlayerSession.Controller.Button("A").AddKey(Key.A);
            Global.PlayerSession.Controller.AddButton("S");
            Global.PlayerSession.Controller.Button("S").AddKey(Key.S);
            Global.PlayerSession.Controller.AddButton("D");
            Global.PlayerSession.Controller.Button("D").AddKey(Key.D);
            Global.PlayerSession.Controller.AddButton("M");
            Global.PlayerSession.Controller.Button("M").AddKey(Key.M);
            Global.PlayerSession.Controller.AddButton("R");
            Global.PlayerSession.Controller.Button("R").AddKey(Key.R);
            Global.PlayerSession.Controller.AddButton("E");
            Global.PlayerSession.Controller.Button("E").AddKey(Key.E);
            Global.PlayerSession.Controller.AddButton("Space");
            Global.PlayerSession.Controller.Button("Space").AddKey(Key.Space);
            Global.PlayerSession.Controller.AddButton("J");
            Global.PlayerSession.Controller.Button("J").AddKey(Key.J);
            Global.PlayerSession.Controller.AddButton("F");
            Global.PlayerSession.Controller.Button("F").AddKey(Key.F);
            Global.PlayerSession.Controller.AddButton("X");
            Global.PlayerSession.Controller.Button("X").AddKey(Key.X);
            Global.PlayerSession.Controller.AddButton("LeftMouseClick");
            // LoseScreen, WinScreen and TransitionLevel accept this mouse binding as an
            // alternative to Start.
            Global.PlayerSession.Controller.Button("LeftMouseClick").AddMouseButton(MouseButton.Left);
            Global.PlayerSession.Controller.AddButton("RightMouseClick");
            Global.PlayerSession.Controller.Button("RightMouseClick").AddMouseButton(MouseButton.Right);


            // Constructed before the first scene is set, so its constructor has run before any
            // scene calls SoundManager.PlayRequestedSound.
            SoundManager soundManager = new SoundManager();

            Global.GAME.FirstScene = new TitleScreen();
            // Start is the last call here; later scene changes go through Global.GAME.RemoveScene
            // and AddScene.
            Global.GAME.Start();
        }
    }
}
