using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Zilch.Tests
{
    // Runs the built game as a fresh process with an input script and returns what it printed.
    static class GameRun
    {
        // Enter pages the intro dialog and closes it.
        public const string CloseIntro = "Enter\n*2\nEnter\n*2\n";

        // A way across each level, 1 to 10, for the stand-in's fixed random seed.
        static readonly string[] Routes =
        {
            "D *400", "S D *400", "W *50\nW D *500", "D *1450", "D *400",
            "W *10\nD *400", "S D *20\nS D *500", "S D *20\nD *500", "S D *20\nD *500", "D *400",
        };

        // From the title to level n with its intro closed; each crossing pages the transition with Enter.
        public static string ToLevel(int n)
        {
            string script = "*3\nEnter\n*3\n" + CloseIntro;
            for (int i = 0; i < n - 1; i++)
                script += Routes[i] + "\n*2\nEnter\n*3\n" + CloseIntro;
            return script;
        }

        public static string Run(string script)
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Games.sln"))
                   && !(Directory.Exists(Path.Combine(dir, "005_Zilch")) && Directory.Exists(Path.Combine(dir, "stubs"))))
                dir = Path.GetDirectoryName(dir);
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Zilch.dll"))
            {
                WorkingDirectory = Path.Combine(dir, "005_Zilch"),
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using var p = Process.Start(start);
            p.StandardInput.Write(script);
            p.StandardInput.Close();
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output.Replace("\r", "");
        }

        public static string[] Lines(string output) => output.Split('\n');

        // The scenes that became current, in order.
        public static string[] Scenes(string output) =>
            Lines(output).Where(l => l.StartsWith("scene ")).Select(l => l.Substring(6)).ToArray();

        // What was printed after the given scene became current for the last time.
        public static string After(string output, string scene) =>
            output.Substring(output.LastIndexOf("scene " + scene + "\n", StringComparison.Ordinal));
    }
}
