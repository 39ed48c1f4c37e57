// Stand-in for Otter's Game: no window, no drawing, no audio. Start() runs the game loop headless, one
// frame per line of standard input (see README) until the input ends, and prints scene changes and,
// at the end, the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Otter
{
    public class Game
    {
        public static Game Instance;

        public int Width;
        public int Height;
        public bool MouseVisible;
        public int WindowX;
        public int WindowY;
        public bool EnableQuitButton;
        public Scene FirstScene;
        public Stack<Scene> Scenes = new Stack<Scene>();
        public Coroutine Coroutine = new Coroutine();
        public List<Session> Sessions = new List<Session>();

        // frames run so far; sounds use it to know how long they have played
        public int Frame;

        // input state of the current frame, read by buttons and axes
        internal HashSet<string> held = new HashSet<string>();
        internal HashSet<string> heldBefore = new HashSet<string>();
        internal Dictionary<string, float> axes = new Dictionary<string, float>();
        internal Dictionary<string, float> axesBefore = new Dictionary<string, float>();
        internal float mouseX, mouseY;
        // queued scene changes: a scene to push, or null to pop
        readonly List<Scene> pendingScenes = new List<Scene>();
        readonly List<bool> pendingIsAdd = new List<bool>();

        /// <summary>
        /// Title, target framerate and fullscreen are ignored and no window opens, whereas Otter's
        /// Game opens a window built from them.
        /// </summary>
        public Game(string title = "Game", int width = 640, int height = 480, int targetFramerate = 60, bool fullscreen = false)
        {
            Instance = this;
            new Input(this);
            Width = width;
            Height = height;
        }

        public Scene Scene => Scenes.Count > 0 ? Scenes.Peek() : null;

        /// <summary>
        /// The body is empty, so nothing is resized or switched to fullscreen, whereas Otter's
        /// SetWindow changes the window's size and mode.
        /// </summary>
        public void SetWindow(int width, int height, bool fullscreen = false, bool vsync = false) { }

        public Session AddSession(string name)
        {
            var session = new Session(this, name);
            Sessions.Add(session);
            return session;
        }

        public T GetScene<T>() where T : Scene => Scene as T;

        public void AddScene(Scene scene)
        {
            pendingScenes.Add(scene);
            pendingIsAdd.Add(true);
        }

        public void RemoveScene()
        {
            // a remove while an add is still queued cancels that add
            int last = pendingIsAdd.LastIndexOf(true);
            if (last >= 0)
            {
                pendingScenes.RemoveAt(last);
                pendingIsAdd.RemoveAt(last);
                return;
            }
            pendingScenes.Add(null);
            pendingIsAdd.Add(false);
        }

        public void Start()
        {
            if (FirstScene != null) AddScene(FirstScene);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.StartsWith("#")) continue;
                int repeat = 1;
                var keys = new HashSet<string>();
                var lineAxes = new Dictionary<string, float>();
                foreach (string token in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                {
                    if (token.StartsWith("*")) repeat = int.Parse(token.Substring(1), CultureInfo.InvariantCulture);
                    else if (token.StartsWith("@"))
                    {
                        string[] xy = token.Substring(1).Split(',');
                        mouseX = float.Parse(xy[0], CultureInfo.InvariantCulture);
                        mouseY = float.Parse(xy[1], CultureInfo.InvariantCulture);
                    }
                    else if (token.StartsWith("Joy") && token.Contains('='))
                    {
                        // JoyNAxisA=V: joystick N's axis A at V (-100 to 100) for this line's frames
                        string[] nv = token.Split('=');
                        lineAxes[nv[0]] = float.Parse(nv[1], CultureInfo.InvariantCulture);
                    }
                    else keys.Add(token == "Return" ? "Enter" : token);
                }
                for (int i = 0; i < repeat; i++)
                {
                    heldBefore = held;
                    axesBefore = axes;
                    held = keys;
                    axes = lineAxes;
                    Update();
                }
            }
            PrintScreen();
        }

        void ApplySceneChanges()
        {
            if (pendingScenes.Count == 0) return;
            Scene before = Scene;
            var scenes = pendingScenes.ToList();
            var adds = pendingIsAdd.ToList();
            pendingScenes.Clear();
            pendingIsAdd.Clear();
            for (int i = 0; i < scenes.Count; i++)
            {
                if (adds[i])
                {
                    Scenes.Push(scenes[i]);
                    scenes[i].Game = this;
                    Console.WriteLine("scene " + scenes[i].GetType().Name);
                    scenes[i].Begin();
                }
                else if (Scenes.Count > 0)
                {
                    Scenes.Pop();
                    if (Scene != null && i == scenes.Count - 1) Console.WriteLine("scene " + Scene.GetType().Name);
                }
            }
        }

        void Update()
        {
            Frame++;
            ApplySceneChanges();
            foreach (Session s in Sessions) s.Controller.UpdateButtons(this);
            Scene?.UpdateFrame();
            Coroutine.Update();
        }

        void PrintScreen()
        {
            Scene scene = Scene;
            if (scene == null) return;
            var c = CultureInfo.InvariantCulture;
            Console.WriteLine(string.Format(c, "screen {0} camera {1:0.##},{2:0.##}", scene.GetType().Name, scene.CameraX, scene.CameraY));
            foreach (Entity e in scene.DrawOrder())
            {
                if (e.X < scene.CameraX || e.X >= scene.CameraX + scene.Width || e.Y < scene.CameraY || e.Y >= scene.CameraY + scene.Height) continue;
                string line = string.Format(c, "{0} {1:0.##},{2:0.##}", e.GetType().Name, e.X, e.Y);
                foreach (Graphic g in e.Graphics) line += " " + g.Describe();
                Console.WriteLine(line);
            }
        }
    }
}
