using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

namespace CyreNex.Tests
{
    // Runs the built game as a fresh process with an input script and returns what it printed.
    static class GameRun
    {
        public static string Run(string script)
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Games.sln"))
                   && !(Directory.Exists(Path.Combine(dir, "001_CyreNex")) && Directory.Exists(Path.Combine(dir, "stubs"))))
                dir = Path.GetDirectoryName(dir);
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "CyreNex.dll"))
            {
                WorkingDirectory = Path.Combine(dir, "001_CyreNex"),
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using var p = Process.Start(start);
            p.StandardInput.Write(script);
            p.StandardInput.Close();
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }

        // The screen line of the entity whose line starts with this text (type and position).
        public static string Line(string output, string start) =>
            output.Split('\n').Select(l => l.TrimEnd('\r')).FirstOrDefault(l => l.StartsWith(start));

        // Reads a 15-place HUD counter from the screen dump: its glyphs sit 8 px apart from the
        // counter's screen offset (x, y). Digits are sheet frames 0-9; labels may share the places.
        public static string Counter(string output, int x, int y)
        {
            var lines = output.Split('\n').Select(l => l.TrimEnd('\r')).ToList();
            string[] cam = lines.Last(l => l.StartsWith("screen ")).Split(' ')[3].Split(',');
            float cx = float.Parse(cam[0], CultureInfo.InvariantCulture), cy = float.Parse(cam[1], CultureInfo.InvariantCulture);
            var glyphs = lines.Where(l => l.StartsWith("Numbers ")).Select(l => l.Split(' ')).Select(t => (
                x: float.Parse(t[1].Split(',')[0], CultureInfo.InvariantCulture) - cx, y: float.Parse(t[1].Split(',')[1], CultureInfo.InvariantCulture) - cy, frame: int.Parse(t.Last()))).ToList();
            string value = "";
            for (int i = 0; i < 15; i++)
                foreach (var g in glyphs)
                    if (Math.Abs(g.x - (x + 8 * i)) < 0.5 && Math.Abs(g.y - y) < 0.5 && g.frame < 10)
                        value += g.frame;
            return value;
        }
    }
}
