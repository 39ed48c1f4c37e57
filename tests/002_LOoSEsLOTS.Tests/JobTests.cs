/*
 * Checks the second game end to end by running the built program with input scripts and reading
 * the lines it prints. Runs that several tests read are made once through Lazy fields and shared,
 * so the intro, casino and three Win.txt runs each start the game once, however many tests use
 * them. Scripts grow from GameRun's Crush and Casino constants and from cuts of Win.txt, and the
 * helpers here pick sounds, entity counts, positions and glyph text out of the output. A change to
 * the early steps of a script moves every later step built on it.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using static LOoSE_sLOTS.Tests.GameRun;

namespace LOoSE_sLOTS.Tests
{
    // One run of the built game per job, from an input script, read through its output lines.
    public class JobTests
    {
        /// <summary>
        /// The mouse rests off the drop row and 2300 frames pass with no X, so the whole intro
        /// plays.
        /// </summary>
        static readonly Lazy<string> intro = new Lazy<string>(() => Run("@600,200\n*2300\n"));
        /// <summary>
        /// Crush, then Enter on the title and X in the truck cut-scene: a run that ends in the
        /// Casino.
        /// </summary>
        static readonly Lazy<string> casino = new Lazy<string>(() => Run(Casino));

        /// <summary>
        /// Keeps only the sound lines, in the order they were printed.
        /// </summary>
        static string[] Sounds(string output) => Lines(output).Where(l => l.StartsWith("sound ")).ToArray();
        /// <summary>
        /// The space after the type name counts lines of exactly that type, not those of a longer
        /// type name that begins with the same letters.
        /// </summary>
        static int Count(string output, string type) => Lines(output).Count(l => l.StartsWith(type + " "));

        [Fact]
        public void StartShowsTheTitleWithCreepyMusic()
        {
            var lines = Lines(intro.Value);
            Assert.Equal("scene TitleScreen", lines.First(l => l.StartsWith("scene")));
            // The music line is the first line printed, ahead of the title's scene line.
            Assert.Equal("sound assets/sfx/IntroCreepy.ogg", lines[0]);
        }

        [Fact]
        public void IntroCharacterWalksInAndTalks()
        {
            var sounds = Sounds(intro.Value);
            string[] script = { "hey", "hey2", "wheresTheGame", "hey3", "oh", "hi", "wellIDidThis", "andAndDoYouKnowWhatIWant", "toGetPaid", "giveMeMoney", "now" };
            // Skip(1) passes over the music; the eleven lines must follow it in this order.
            Assert.Equal(script.Select(s => "sound assets/sfx/" + s + ".ogg"), sounds.Skip(1).Take(script.Length));
            Assert.StartsWith("IntroCharacter 230,380 ", Line(intro.Value, "IntroCharacter"));
            Assert.Equal("give him the money!", Text(intro.Value, 10));
        }

        [Fact]
        public void XSkipsTheIntro()
        {
            // The start of Crush: X after 460 frames cuts the talk short, so no hey sound plays
            // and he stands at 350 rather than 230.
            string output = Run("@600,32\n*460\nX\n*120\n");
            Assert.DoesNotContain("sound assets/sfx/hey.ogg", Sounds(output));
            Assert.StartsWith("IntroCharacter 350,380 ", Line(output, "IntroCharacter"));
            Assert.StartsWith("SlotMachine 600,32 ", Line(output, "SlotMachine"));
            Assert.Equal("give him the money!", Text(output, 10));
        }

        [Fact]
        public void HeldMachineFollowsTheMouseAndDropsIntoCoins()
        {
            // After the skip, the held machine is moved to (100,32) and dropped, and 40 frames let
            // it land.
            string output = Run("@600,32\n*460\nX\n*120\n@100,32\n*2\nMouseLeft\n*40\n");
            Assert.Contains("sound assets/sfx/smash.ogg", Sounds(output));
            // The dropped machine ends at 100,377 on its last dead frame, while a new one waits on
            // the mouse at 100,32.
            Assert.Contains(Lines(output), l => l.StartsWith("SlotMachine 100,377 ") && l.EndsWith("anim dead frame 5"));
            Assert.Contains(Lines(output), l => l.StartsWith("SlotMachine 100,32 ") && l.Contains("anim on "));
            Assert.Equal(10, Count(output, "Coin"));
        }

        [Fact]
        public void CharacterDodgesAMachineAboveHim()
        {
            // A machine is held right above him at x 350 for 50 frames.
            string output = Run("@600,32\n*460\nX\n*120\n@350,32\n*50\n");
            Assert.Contains(Sounds(output), s => s.StartsWith("sound assets/sfx/hey"));
            float x = float.Parse(Line(output, "IntroCharacter").Split(' ')[1].Split(',')[0]);
            Assert.True(Math.Abs(x - 350) > 150, "he ran out of reach: " + x);
        }

        [Fact]
        public void CrushingHimBringsTheTransitionAndTheTitleMenu()
        {
            string output = Run(Crush);
            // The transition music is the last sound of the whole run.
            Assert.Equal("sound assets/sfx/LongerCreepyVibe.ogg", Sounds(output).Last());
            Assert.Null(Line(output, "IntroCharacter"));
            Assert.NotNull(Line(output, "TransistionDown"));
            // More than ten menu machines are printed.
            Assert.True(Count(output, "SlotMachineMenu") > 10);
            Assert.Equal("welcome to", Text(output, 100));
            Assert.Equal("press enter to start!", Text(output, 300));
            // on the frame the machine lands on him he is moved to 360,240, before the title clears him
            Assert.StartsWith("IntroCharacter 360,240 ", Line(Run(Crush.Replace("@398,32 MouseLeft\n*40\n", "@398,32 MouseLeft\n*29\n")), "IntroCharacter"));
            // the curtain slides off the screen by itself
            Assert.Null(Line(Run(Crush + "*60\n"), "TransistionDown"));
        }

        [Fact]
        public void TitleEnterPlaysTheTruckCutSceneAndEnterThereOpensTheCasino()
        {
            // Enter on the title, 780 frames for the whole truck cut-scene, then Enter and three
            // frames for the Casino.
            string output = Run(Crush + "Enter\n*780\nEnter\n*3\n");
            var lines = Lines(output);
            // These are the only three scene lines in the run, in this order.
            Assert.Equal(new[] { "scene TitleScreen", "scene PickupTruck", "scene Casino" }, lines.Where(l => l.StartsWith("scene ")));
            string[] cut = { "TruckSound", "getMeOutOfThisThing", "ohNoWhatsThat", "thereSheIsLetsTakeHerAway", "smash", "oh", "noo" };
            // From TruckSound on, the next seven sounds must match exactly.
            var sounds = Sounds(output).SkipWhile(s => !s.Contains("TruckSound")).Take(cut.Length);
            Assert.Equal(cut.Select(s => "sound assets/sfx/" + s + ".ogg"), sounds);
        }

        [Fact]
        public void TheSecondTruckCutSceneCarriesHimOffAsTheFirst()
        {
            // a full cut-scene, a loss in the casino, then a new crush (on the last drop) and the cut-scene again
            string output = Run(Crush + "Enter\n*780\nEnter\n*3\n" + Repeat("@350,0 MouseLeft\n\n", 110) + "*260\nEnter\n*5\n"
                                + Crush + "Enter\n*681\n");
            // Two noo lines show that both cut-scenes played as far as their last line.
            Assert.Equal(2, Lines(output).Count(l => l == "sound assets/sfx/noo.ogg"));
            // The truck and the character it picks up stand 30 px apart on the same row.
            Assert.StartsWith("RedPickupTruck 575,240 ", Line(output, "RedPickupTruck"));
            Assert.StartsWith("CharacterGettingPickedUp 545,240 ", Line(output, "CharacterGettingPickedUp"));
        }

        [Fact]
        public void XSkipsTheTruckCutScene()
        {
            var lines = Lines(casino.Value);
            // X in the cut-scene prints this line.
            Assert.Contains("x button pressed", lines);
            // The last scene is the Casino, and the cut-scene's first line never sounds.
            Assert.Equal("scene Casino", lines.Where(l => l.StartsWith("scene ")).Last());
            Assert.DoesNotContain("sound assets/sfx/getMeOutOfThisThing.ogg", lines);
        }

        [Fact]
        public void CasinoIsBuilt()
        {
            string output = casino.Value;
            Assert.StartsWith("screen Casino camera 290,235", Line(output, "screen"));
            Assert.StartsWith("Player 640,475 ", Line(output, "Player"));
            // More than 100 slot machines and exactly 35 civilians make up the built floor.
            Assert.True(Count(output, "RealSlotMachine") > 100);
            Assert.Equal(35, Count(output, "Civilian"));
            Assert.Equal("boss:coins:snipers:", Text(output, 10));
        }

        [Fact]
        public void HudShowsCoinsSnipersAndBossHealth()
        {
            // Counter reads leftwards from the units place in 20 px steps: coins at x 350 read
            // 100, snipers at x 540 read 00, and boss health at x 120 reads 100.
            Assert.Equal("100", Counter(casino.Value, 350));
            Assert.Equal("00", Counter(casino.Value, 540));
            Assert.Equal("100", Counter(casino.Value, 120));
        }

        [Fact]
        public void WasdMovesTheCameraAndWallsStopThePlayer()
        {
            // Sixty frames of D and 250 of W, enough to reach the top wall.
            string output = Run(Casino + "D *60\nW *250\n");
            Assert.StartsWith("Player 760,36 ", Line(output, "Player"));
            // The camera's x of 410 is the player's 760 less 350, just as 290 is 640 less 350 in
            // CasinoIsBuilt; its y stays at 0.
            Assert.StartsWith("screen Casino camera 410,0", Line(output, "screen"));
        }

        [Fact]
        public void LeftClickFiresACoinAndCostsOne()
        {
            // The coin leaves from the player's x of 640, 18 px above his 475.
            string output = Run(Casino + "@350,100 MouseLeft\n*3\n");
            Assert.StartsWith("FiredCoin 640,457 ", Line(output, "FiredCoin"));
            // One shot costs one coin: 100 − 1 = 99.
            Assert.Equal("99", Counter(output, 350));
        }

        [Fact]
        public void WalkingOverCoinsCollectsThem()
        {
            // ten shots break the machine left of the player; its coins scatter above the aisle
            string shots = Casino + string.Concat(Enumerable.Repeat("@300,240 MouseLeft\n*2\n", 10)) + "*60\n";
            // Ten shots cost 10 coins, taking 100 to 90, so standing still for 50 more frames
            // gathers 4 and walking up gathers 6.
            Assert.Equal("94", Counter(Run(shots + "*50\n"), 350));
            Assert.Equal("96", Counter(Run(shots + "W *50\n"), 350));
        }

        [Fact]
        public void ShotMachineBreaksIntoCoins()
        {
            // Screen point (300,240) under the camera at 290,235 is world (590,475), straight left
            // of the player at 640,475, with the machine at 610,475 between them.
            string output = Run(Casino + string.Concat(Enumerable.Repeat("@300,240 MouseLeft\n*2\n", 10)) + "*30\n");
            Assert.Contains("sound assets/sfx/smash.ogg", Sounds(output));
            // The dead machine takes the same spot as the live one that disappears.
            Assert.StartsWith("DeadSlotMachine 610,475 ", Line(output, "DeadSlotMachine"));
            Assert.DoesNotContain(Lines(output), l => l.StartsWith("RealSlotMachine 610,475 "));
            Assert.True(Count(output, "GameCoin") >= 10);
        }

        [Fact]
        public void ShootingACivilianKillsHim()
        {
            // Screen point (360,220) under the camera at 290,235 is world (650,455), where a
            // civilian stands.
            string output = Run(Casino + "@360,220 MouseLeft\n*10\n");
            Assert.Contains(Sounds(output), s => s.StartsWith("sound assets/sfx/dead"));
            Assert.StartsWith("DeadCivilian 649,457 ", Line(output, "DeadCivilian"));
            Assert.DoesNotContain(Lines(output), l => l.StartsWith("Civilian 650,45"));
        }

        [Fact]
        public void ACivilianNearThePlayerWalksToHim()
        {
            // the civilian from 650,455, 22 pixels from the player at 640,475, walks onto him
            Assert.Contains(Lines(Run(Casino + "*60\n")), l => l.StartsWith("Civilian ") && Near(l, 640, 475, 5));
        }

        // Win.txt plays from the start to the win; its comment lines mark the waves. A run cut at a mark
        // shows the Casino at that moment.
        static readonly string[] win = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Win.txt"));
        /// <summary>
        /// Joins the lines of Win.txt before the first line that starts with the mark, leaving out
        /// the mark itself, and ends with a newline so that appended steps start on a line of their
        /// own; with no such mark the whole script runs.
        /// </summary>
        static string Upto(string mark) => string.Join("\n", win.TakeWhile(l => !l.StartsWith(mark))) + "\n";
        /// <summary>
        /// Wave 3 just called in, two frames on.
        /// </summary>
        static readonly Lazy<string> wave3 = new Lazy<string>(() => Run(Upto("# wave 3:") + "*2\n"));
        static readonly Lazy<string> wave3Cleared = new Lazy<string>(() => Run(Upto("# wave 3 cleared") + "*3\n"));
        /// <summary>
        /// The whole script and five frames more, on the WinScreen.
        /// </summary>
        static readonly Lazy<string> won = new Lazy<string>(() => Run(string.Join("\n", win) + "\n*5\n"));

        [Fact]
        public void ThreeSniperWavesShoot()
        {
            // waves 1 and 2 are called in and shoot; clearing wave 2 brings the 16 of wave 3
            var sounds = Sounds(wave3.Value);
            // Two calls for waves 1 and 2 in the run cut at wave 3.
            Assert.Equal(2, sounds.Count(s => s == "sound assets/sfx/getThatMoney.ogg"));
            // There is a shot between the first call and the second.
            Assert.Contains("sound assets/sfx/shot.ogg", sounds.SkipWhile(s => !s.Contains("getThatMoney")).Skip(1).TakeWhile(s => !s.Contains("getThatMoney")));
            // There is also a shot after the second call.
            Assert.Contains("sound assets/sfx/shot.ogg", sounds.SkipWhile(s => !s.Contains("getThatMoney")).Skip(1).SkipWhile(s => !s.Contains("getThatMoney")));
            // The snipers counter then reads 16.
            Assert.Equal("16", Counter(wave3.Value, 540));
            // wave 3 shoots too, and all 28 snipers are killed
            Assert.True(Sounds(wave3Cleared.Value).Count(s => s.EndsWith("/shot.ogg")) > sounds.Count(s => s.EndsWith("/shot.ogg")));
            // Of the 28 kills, 16 belong to wave 3, leaving 12 for waves 1 and 2.
            Assert.Equal("kills:28", Text(won.Value, 190));
        }

        [Fact]
        public void ClearingWave3GivesTheBonusAndACoinBurst()
        {
            string output = wave3Cleared.Value;
            // No snipers are left once wave 3 is cleared.
            Assert.Equal("0", Counter(output, 540));
            // 100 coins burst up from 720,480; the camera (x up to 720) shows the half that flies left
            Assert.True(Lines(output).Count(l => l.StartsWith("GameCoin ") && Near(l, 700, 440, 60)) > 40);
            // the score on the WinScreen: 10 a sniper, less 1 a civilian, +1000 for wave 3 and +1000 for the boss
            int civilians = int.Parse(Text(won.Value, 224));
            // For example, 3 civilians shot would give 280 − 3 + 2000 = 2277.
            Assert.Equal("score:" + (280 - civilians + 2000), Text(won.Value, 155));
        }

        [Fact]
        public void TheBossComesInWave3AndKillingHimWins()
        {
            Assert.Contains(Lines(wave3.Value), l => l.StartsWith("Boss ") && l.Contains("anim walk"));
            // The boss health counter reads a full 100 when wave 3 starts.
            Assert.Equal("100", Counter(wave3.Value, 120));
            // The run is cut at the boss-dead mark, with three frames for the death to show.
            string dead = Run(Upto("# boss dead") + "*3\n");
            Assert.Contains("sound assets/sfx/bossHurt.ogg", Sounds(dead));
            Assert.Contains(Lines(dead), l => l.StartsWith("Boss ") && l.EndsWith("anim dead frame 6"));
            // The boss's death leaves 50 DeadBoss lines.
            Assert.Equal(50, Count(dead, "DeadBoss"));
            var lines = Lines(won.Value);
            Assert.Equal("scene WinScreen", lines.Last(l => l.StartsWith("scene ")));
            Assert.Equal("sound assets/sfx/win.ogg", Sounds(won.Value).Last());
            // Row y 70 of the WinScreen spells the win message.
            Assert.Equal("you won!", Text(won.Value, 70));
        }

        [Fact]
        public void OnWinEnterResetsAndReturnsToTheTitle()
        {
            // Enter on the WinScreen, then 500 frames for the title and the intro's start.
            string output = Run(string.Join("\n", win) + "\nEnter\n*500\n");
            // TakeLast(2) compares only the last two scene changes.
            Assert.Equal(new[] { "scene WinScreen", "scene TitleScreen" }, Lines(output).Where(l => l.StartsWith("scene ")).TakeLast(2));
            // the intro starts over: the character comes back with his hint
            Assert.Equal("to skip intro press x", Text(output, 464));
        }

        /// <summary>
        /// A box test, not a circle: each axis of the line's "x,y" token must lie within d, with d
        /// itself included.
        /// </summary>
        static bool Near(string line, float x, float y, float d)
        {
            string[] xy = line.Split(' ')[1].Split(',');
            return Math.Abs(float.Parse(xy[0]) - x) <= d && Math.Abs(float.Parse(xy[1]) - y) <= d;
        }

        [Fact]
        public void NoCoinsLeftLosesThenEnterResetsToTheTitleAndRRestartsTheCasino()
        {
            // 110 shots are more than the 100 coins; 260 more frames reach the LoseScreen.
            string lose = Casino + Repeat("@350,0 MouseLeft\n\n", 110) + "*260\n";
            // Only scene lines and the lost sound are kept, and the last three must come in this
            // order.
            var scenes = Lines(Run(lose + "Enter\n*5\n")).Where(l => l.StartsWith("scene ") || l.Contains("lost.ogg")).TakeLast(3);
            Assert.Equal(new[] { "scene LoseScreen", "sound assets/sfx/lost.ogg", "scene TitleScreen" }, scenes);
            // R on the LoseScreen instead of Enter restarts the Casino.
            string retry = Run(lose + "R\n*5\n");
            Assert.Equal("scene Casino", Lines(retry).Last(l => l.StartsWith("scene ")));
            // The restarted Casino gives back the full 100 coins.
            Assert.Equal("100", Counter(retry, 350));
        }

        /// <summary>
        /// Joins n copies of the given lines into one script.
        /// </summary>
        static string Repeat(string lines, int n) => string.Concat(Enumerable.Repeat(lines, n));
    }
}
