using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace LOoSE_sLOTS.Tests
{
    // Runs the built game as a fresh process with an input script and reads what it printed.
    static class GameRun
    {
        // Title → skip the intro → four drops that pin the character against a wreck and crush him.
        public const string Crush = "@600,32\n*460\nX\n*120\n@410,32 MouseLeft\n*40\n@290,32 MouseLeft\n*40\n@350,32\n*40\n@302,32 MouseLeft\n*40\n@398,32 MouseLeft\n*40\n";
        // ... then Enter on the title menu and X in the truck cut-scene: the Casino is running.
        public const string Casino = Crush + "Enter\n*5\nX\n*5\n";

        public static string Run(string script)
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Games.sln"))
                   && !(Directory.Exists(Path.Combine(dir, "002_LOoSEsLOTS")) && Directory.Exists(Path.Combine(dir, "stubs"))))
                dir = Path.GetDirectoryName(dir);
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "LOoSEsLOTS.dll"))
            {
                WorkingDirectory = Path.Combine(dir, "002_LOoSEsLOTS"),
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

        // The first screen line that starts with this text.
        public static string Line(string output, string start) => Lines(output).FirstOrDefault(l => l.StartsWith(start));

        // A HUD counter row (y = 5 on screen): the digits of the places 20 px apart, read leftwards from its units.
        public static string Counter(string output, float unitsX)
        {
            var lines = Lines(output);
            string[] cam = lines.Last(l => l.StartsWith("screen ")).Split(' ')[3].Split(',');
            float cx = float.Parse(cam[0]), cy = float.Parse(cam[1]);
            var digits = lines.Where(l => l.StartsWith("Numbers ")).Select(l => l.Split(' '))
                .Select(t => (x: float.Parse(t[1].Split(',')[0]) - cx, y: float.Parse(t[1].Split(',')[1]) - cy, f: int.Parse(t.Last())))
                .Where(g => Math.Abs(g.y - 5) < 0.5f && (g.f < 10 || g.f == 39)).ToList();
            string value = "";
            for (float x = unitsX; digits.Any(g => Math.Abs(g.x - x) < 0.5f); x -= 20)
                value = (digits.First(g => Math.Abs(g.x - x) < 0.5f).f is int f && f == 39 ? "-" : f.ToString()) + value;
            return value;
        }

        public static string[] Lines(string output) => output.Split('\n').Select(l => l.TrimEnd('\r')).ToArray();

        // The text the Numbers glyphs spell on one screen row (y relative to the camera), left to right.
        public static string Text(string output, float y)
        {
            var lines = Lines(output);
            string[] cam = lines.Last(l => l.StartsWith("screen ")).Split(' ')[3].Split(',');
            float cx = float.Parse(cam[0]), cy = float.Parse(cam[1]);
            const string glyphs = "0123456789c! abcdefghijklmnopqrstuvwxyz-=>:,?.'";
            return new string(lines.Where(l => l.StartsWith("Numbers ")).Select(l => l.Split(' '))
                .Select(t => (x: float.Parse(t[1].Split(',')[0]) - cx, y: float.Parse(t[1].Split(',')[1]) - cy, f: int.Parse(t.Last())))
                .Where(g => Math.Abs(g.y - y) < 0.5f).OrderBy(g => g.x).Select(g => glyphs[g.f]).ToArray());
        }
    }
}
