using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Otter;
using RalnoTro.entities.Controllers;
using RalnoTro.Utility;
using Xunit;

// The game keeps its state in statics and saves bindings to files, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RalnoTro.Tests
{
    /// <summary>
    /// Runs the game with an input script, either as a fresh process from the game folder or, for
    /// the rule tests, in this process through the same game loop.
    /// </summary>
    static class GameRunner
    {
        static readonly object gate = new object();
        static bool isSetUp;

        public static string GameFolder()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Games.sln"))
                   && !(Directory.Exists(Path.Combine(dir.FullName, "003_RalnoTro")) && Directory.Exists(Path.Combine(dir.FullName, "stubs"))))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "003_RalnoTro");
        }

        /// <summary>
        /// One run of the built game from the game folder, starting without saved bindings.
        /// </summary>
        public static string Run(string script, bool keepSaved = false)
        {
            string folder = GameFolder();
            if (!keepSaved)
                foreach (var name in new[] { "Player.data", "PausePerson.data" })
                    File.Delete(Path.Combine(folder, name));
            var info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "RalnoTro.dll") + "\"")
            {
                WorkingDirectory = folder,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false
            };
            using var process = Process.Start(info);
            var output = process.StandardOutput.ReadToEndAsync();
            process.StandardInput.Write(script);
            process.StandardInput.Close();
            process.WaitForExit();
            return output.Result;
        }

        /// <summary>
        /// Runs the script in this process with the scene that makeScene builds as the first one, after
        /// the same setup Program.Main does. prepare runs after the scene is built.
        /// </summary>
        public static string RunScene(Func<Scene> makeScene, string script, Action prepare = null)
        {
            lock (gate)
            {
                SetUp();

                var oldOut = Console.Out;
                var oldIn = Console.In;
                var output = new StringWriter();
                Console.SetOut(output);
                try
                {
                    Global.GAME.FirstScene = makeScene();
                    prepare?.Invoke();
                    Console.SetIn(new StringReader(script));
                    Global.GAME.Start();
                }
                finally
                {
                    Console.SetOut(oldOut);
                    Console.SetIn(oldIn);
                }
                return output.ToString();
            }
        }

        /// <summary>
        /// A fresh game and sessions with default bindings, as Program.Main makes them; the
        /// once-only parts are made once.
        /// </summary>
        public static void SetUp()
        {
            Global.GAME = new Game("RalnoTro!", 720, 480, 60, false);
            Global.PlayerSession = Global.GAME.AddSession("Player");
            Global.PausePersonSession = Global.GAME.AddSession("PausePerson");
            if (!isSetUp)
            {
                isSetUp = true;
                new Controllers();
                new SoundManager();
            }
            SetControllerInputs.SetController(Global.PlayerSession, Global.PausePersonSession);
            foreach (var sound in SoundManager.sounds.Values)
                sound.Stop();
            ResetGlobals();
        }

        static void ResetGlobals()
        {
            Global.PlayerX = 0;
            Global.PlayerY = 0;
            Global.PlayerHealth = 300;
            Global.Score = 0;
            Global.IsScreenShake = false;
            Global.IsGamePaused = false;
            Global.AlligatorHealth = 10;
            Global.PrairieDogHealth = 20;
            Global.GhostHealth = 30;
            Global.GemsInHand = 0;
            Global.TotalGemsCollected = 0;
            Global.HasKey = false;
            Global.HasTreasure = false;
            SoundManager.isSoundEnabled = true;
        }

        /// <summary>
        /// Glyph cells of ui/Health's sheet back to characters, so screen lines can be read as text.
        /// </summary>
        const string cells = "0123456789&!" + " " + "abcdefghijklmnopqrstuvwxyz" + ".,:;></%-='`?";

        /// <summary>
        /// The text shown by the glyphs of one type on one screen row, left to right.
        /// </summary>
        public static string TextAt(string output, string type, int y, float minX = float.MinValue, float maxX = float.MaxValue)
        {
            var glyphs = new List<(float x, char c)>();
            var inv = System.Globalization.CultureInfo.InvariantCulture;
            var lines = ScreenLines(output).ToList();
            // Glyphs sit at camera + their screen offset.
            var camera = lines[0].Split(' ')[3].Split(',');
            float cameraX = float.Parse(camera[0], inv), cameraY = float.Parse(camera[1], inv);
            foreach (var line in lines)
            {
                var parts = line.Split(' ');
                if (parts[0] != type) continue;
                var xy = parts[1].Split(',');
                if (Math.Round(float.Parse(xy[1], inv) - cameraY) != y) continue;
                float x = float.Parse(xy[0], inv) - cameraX;
                if (x < minX || x > maxX) continue;
                int anim = int.Parse(parts[Array.IndexOf(parts, "anim") + 1]);
                glyphs.Add((x, cells[anim]));
            }
            // Stacked copies at one spot count once.
            return new string(glyphs.GroupBy(g => g.x).OrderBy(g => g.Key).Select(g => g.First().c).ToArray());
        }

        public static string[] Scenes(string output) =>
            output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith("scene ")).ToArray();

        /// <summary>
        /// The output lines from "scene NAME" up to the next scene line.
        /// </summary>
        public static string Section(string output, string scene)
        {
            int start = output.IndexOf("scene " + scene + "\n");
            int end = output.IndexOf("scene ", start + 1);
            return end < 0 ? output.Substring(start) : output.Substring(start, end - start);
        }

        public static string Repeat(string lines, int times) => string.Concat(Enumerable.Repeat(lines, times));

        public static IEnumerable<string> ScreenLines(string output) =>
            output.Split('\n').Select(l => l.TrimEnd('\r')).SkipWhile(l => !l.StartsWith("screen "));

        /// <summary>
        /// A script that presses a key once, then waits, repeated.
        /// </summary>
        public static string Presses(string keys, int times, int gap = 1)
        {
            var lines = new List<string>();
            for (int i = 0; i < times; i++)
            {
                lines.Add(keys);
                lines.Add("*" + gap);
            }
            return string.Join("\n", lines) + "\n";
        }
    }
}
