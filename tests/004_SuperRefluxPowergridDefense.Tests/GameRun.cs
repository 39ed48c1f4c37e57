using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace SuperRefluxPowergridDefense_.Tests
{
    // Runs the built game as a fresh process with an input script and returns its output lines.
    static class GameRun
    {
        public static string[] Run(string script)
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Games.sln"))) dir = Path.GetDirectoryName(dir);
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "SuperRefluxPowergridDefense.dll"))
            {
                WorkingDirectory = Path.Combine(dir, "004_SuperRefluxPowergridDefense"),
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
    }
}
