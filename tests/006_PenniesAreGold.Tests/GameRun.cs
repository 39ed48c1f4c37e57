using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

namespace PenniesAreGold_.Tests
{
    // Runs the built game as a fresh process with an input script and reads its output.
    static class GameRun
    {
        public static string[] Run(string script)
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Games.sln"))) dir = Path.GetDirectoryName(dir);
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "PenniesAreGold.dll"))
            {
                WorkingDirectory = Path.Combine(dir, "006_PenniesAreGold"),
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using Process game = Process.Start(start);
            game.StandardInput.Write(script);
            game.StandardInput.Close();
            string output = game.StandardOutput.ReadToEnd();
            game.WaitForExit();
            return output.Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
        }

        // the entity lines of the final screen whose type is the given one
        public static string[] Shown(string[] output, string type) => output.Where(l => l.StartsWith(type + " ")).ToArray();

        // the glyphs of a HUD readout on the final screen: `places` glyphs 8 px apart ending at screen
        // x+112, y (blank glyphs dropped), as the counters in ui/ lay them out
        public static string Readout(string[] output, int x, int y, int places = 5)
        {
            string[] camera = output.First(l => l.StartsWith("screen ")).Split(' ')[3].Split(',');
            float cx = float.Parse(camera[0], CultureInfo.InvariantCulture), cy = float.Parse(camera[1], CultureInfo.InvariantCulture);
            string text = "";
            for (int i = places - 1; i >= 0; i--)
            {
                string at = string.Format(CultureInfo.InvariantCulture, "Numbers {0},{1} ", cx + x + 112 - 8 * i, cy + y);
                string anim = Shown(output, "Numbers").Last(l => l.StartsWith(at)).Split(' ')[4];
                if (anim != "12") text += anim;
            }
            return text;
        }
    }
}
