using System;
using System.Linq;
using Xunit;
using static LOoSE_sLOTS.Tests.GameRun;

namespace LOoSE_sLOTS.Tests
{
    // One run of the built game per job, from an input script, read through its output lines.
    public class JobTests
    {
        static readonly Lazy<string> intro = new Lazy<string>(() => Run("@600,200\n*2300\n"));
        static readonly Lazy<string> casino = new Lazy<string>(() => Run(Casino));

        static string[] Sounds(string output) => Lines(output).Where(l => l.StartsWith("sound ")).ToArray();
        static int Count(string output, string type) => Lines(output).Count(l => l.StartsWith(type + " "));

        [Fact]
        public void StartShowsTheTitleWithCreepyMusic()
        {
            var lines = Lines(intro.Value);
            Assert.Equal("scene TitleScreen", lines.First(l => l.StartsWith("scene")));
            Assert.Equal("sound assets/sfx/IntroCreepy.ogg", lines[0]);
        }

        [Fact]
        public void IntroCharacterWalksInAndTalks()
        {
            var sounds = Sounds(intro.Value);
            string[] script = { "hey", "hey2", "wheresTheGame", "hey3", "oh", "hi", "wellIDidThis", "andAndDoYouKnowWhatIWant", "toGetPaid", "giveMeMoney", "now" };
            Assert.Equal(script.Select(s => "sound assets/sfx/" + s + ".ogg"), sounds.Skip(1).Take(script.Length));
            Assert.StartsWith("IntroCharacter 230,380 ", Line(intro.Value, "IntroCharacter"));
            Assert.Equal("give him the money!", Text(intro.Value, 10));
        }

        [Fact]
        public void XSkipsTheIntro()
        {
            string output = Run("@600,32\n*460\nX\n*120\n");
            Assert.DoesNotContain("sound assets/sfx/hey.ogg", Sounds(output));
            Assert.StartsWith("IntroCharacter 350,380 ", Line(output, "IntroCharacter"));
            Assert.StartsWith("SlotMachine 600,32 ", Line(output, "SlotMachine"));
            Assert.Equal("give him the money!", Text(output, 10));
        }

        [Fact]
        public void HeldMachineFollowsTheMouseAndDropsIntoCoins()
        {
            string output = Run("@600,32\n*460\nX\n*120\n@100,32\n*2\nMouseLeft\n*40\n");
            Assert.Contains("sound assets/sfx/smash.ogg", Sounds(output));
            Assert.Contains(Lines(output), l => l.StartsWith("SlotMachine 100,377 ") && l.EndsWith("anim dead frame 5"));
            Assert.Contains(Lines(output), l => l.StartsWith("SlotMachine 100,32 ") && l.Contains("anim on "));
            Assert.Equal(10, Count(output, "Coin"));
        }

        [Fact]
        public void CharacterDodgesAMachineAboveHim()
        {
            string output = Run("@600,32\n*460\nX\n*120\n@350,32\n*50\n");
            Assert.Contains(Sounds(output), s => s.StartsWith("sound assets/sfx/hey"));
            float x = float.Parse(Line(output, "IntroCharacter").Split(' ')[1].Split(',')[0]);
            Assert.True(Math.Abs(x - 350) > 150, "he ran out of reach: " + x);
        }

        [Fact]
        public void CrushingHimBringsTheTransitionAndTheTitleMenu()
        {
            string output = Run(Crush);
            Assert.Equal("sound assets/sfx/LongerCreepyVibe.ogg", Sounds(output).Last());
            Assert.Null(Line(output, "IntroCharacter"));
            Assert.NotNull(Line(output, "TransistionDown"));
            Assert.True(Count(output, "SlotMachineMenu") > 10);
            Assert.Equal("welcome to", Text(output, 100));
            Assert.Equal("press enter to start!", Text(output, 300));
            // the curtain slides off the screen by itself
            Assert.Null(Line(Run(Crush + "*60\n"), "TransistionDown"));
        }

        [Fact]
        public void TitleEnterPlaysTheTruckCutSceneAndEnterThereOpensTheCasino()
        {
            string output = Run(Crush + "Enter\n*780\nEnter\n*3\n");
            var lines = Lines(output);
            Assert.Equal(new[] { "scene TitleScreen", "scene PickupTruck", "scene Casino" }, lines.Where(l => l.StartsWith("scene ")));
            string[] cut = { "TruckSound", "getMeOutOfThisThing", "ohNoWhatsThat", "thereSheIsLetsTakeHerAway", "smash", "oh", "noo" };
            var sounds = Sounds(output).SkipWhile(s => !s.Contains("TruckSound")).Take(cut.Length);
            Assert.Equal(cut.Select(s => "sound assets/sfx/" + s + ".ogg"), sounds);
        }

        [Fact]
        public void XSkipsTheTruckCutScene()
        {
            var lines = Lines(casino.Value);
            Assert.Contains("x button pressed", lines);
            Assert.Equal("scene Casino", lines.Where(l => l.StartsWith("scene ")).Last());
            Assert.DoesNotContain("sound assets/sfx/getMeOutOfThisThing.ogg", lines);
        }

        [Fact]
        public void CasinoIsBuilt()
        {
            string output = casino.Value;
            Assert.StartsWith("screen Casino camera 290,235", Line(output, "screen"));
            Assert.StartsWith("Player 640,475 ", Line(output, "Player"));
            Assert.True(Count(output, "RealSlotMachine") > 100);
            Assert.Equal(35, Count(output, "Civilian"));
            Assert.Equal("boss:coins:snipers:", Text(output, 10));
        }

        [Fact]
        public void HudShowsCoinsSnipersAndBossHealth()
        {
            Assert.Equal("100", Counter(casino.Value, 350));
            Assert.Equal("00", Counter(casino.Value, 540));
            Assert.Equal("100", Counter(casino.Value, 120));
        }

        [Fact]
        public void WasdMovesTheCameraAndWallsStopThePlayer()
        {
            string output = Run(Casino + "D *60\nW *250\n");
            Assert.StartsWith("Player 760,36 ", Line(output, "Player"));
            Assert.StartsWith("screen Casino camera 410,0", Line(output, "screen"));
        }

        [Fact]
        public void LeftClickFiresACoinAndCostsOne()
        {
            string output = Run(Casino + "@350,100 MouseLeft\n*3\n");
            Assert.StartsWith("FiredCoin 640,457 ", Line(output, "FiredCoin"));
            Assert.Equal("99", Counter(output, 350));
        }

        [Fact]
        public void WalkingOverCoinsCollectsThem()
        {
            // ten shots break the machine left of the player; its coins scatter above the aisle
            string shots = Casino + string.Concat(Enumerable.Repeat("@300,240 MouseLeft\n*2\n", 10)) + "*60\n";
            Assert.Equal("94", Counter(Run(shots + "*50\n"), 350));
            Assert.Equal("96", Counter(Run(shots + "W *50\n"), 350));
        }

        [Fact]
        public void ShotMachineBreaksIntoCoins()
        {
            string output = Run(Casino + string.Concat(Enumerable.Repeat("@300,240 MouseLeft\n*2\n", 10)) + "*30\n");
            Assert.Contains("sound assets/sfx/smash.ogg", Sounds(output));
            Assert.StartsWith("DeadSlotMachine 610,475 ", Line(output, "DeadSlotMachine"));
            Assert.DoesNotContain(Lines(output), l => l.StartsWith("RealSlotMachine 610,475 "));
            Assert.True(Count(output, "GameCoin") >= 10);
        }

        [Fact]
        public void ShootingACivilianKillsHim()
        {
            string output = Run(Casino + "@360,220 MouseLeft\n*10\n");
            Assert.Contains(Sounds(output), s => s.StartsWith("sound assets/sfx/dead"));
            Assert.StartsWith("DeadCivilian 651,453 ", Line(output, "DeadCivilian"));
            Assert.DoesNotContain(Lines(output), l => l.StartsWith("Civilian 650,45"));
        }
            [Fact]
        public void SnipersComeInWavesShootAndClearingOneBringsTheNext()
        {
            // up and down the aisle, then along the corridor under the machine row to each side
            string script = Casino + "*160\n" + Repeat("@350,0 MouseLeft\n*2\n", 15) + Repeat("@350,479 MouseLeft\n*2\n", 15)
                + "S *25\nA *280\n*60\n" + Repeat("@80,150 MouseLeft\n*2\n", 12) + "*60\nD *640\n*5\n" + Repeat("@640,150 MouseLeft\n*2\n", 12) + "*100\n";
            string output = Run(script);
            var sounds = Sounds(output);
            Assert.Equal(2, sounds.Count(s => s == "sound assets/sfx/getThatMoney.ogg"));
            Assert.Contains("sound assets/sfx/shot.ogg", sounds);
            Assert.Equal(4, sounds.Count(s => s == "sound assets/sfx/iDontWantToDie.ogg"));
            Assert.Equal("8", Counter(output, 540));
            Assert.Equal(2, Count(output, "Sniper"));
        }

        [Fact]
        public void NoCoinsLeftLosesThenEnterResetsToTheTitleAndRRestartsTheCasino()
        {
            string lose = Casino + Repeat("@350,0 MouseLeft\n\n", 110) + "*260\n";
            var scenes = Lines(Run(lose + "Enter\n*5\n")).Where(l => l.StartsWith("scene ") || l.Contains("lost.ogg")).TakeLast(3);
            Assert.Equal(new[] { "scene LoseScreen", "sound assets/sfx/lost.ogg", "scene TitleScreen" }, scenes);
            string retry = Run(lose + "R\n*5\n");
            Assert.Equal("scene Casino", Lines(retry).Last(l => l.StartsWith("scene ")));
            Assert.Equal("100", Counter(retry, 350));
        }

        static string Repeat(string lines, int n) => string.Concat(Enumerable.Repeat(lines, n));
    }
}
