/*
 * Checks game rules in-process against Global's shared static state. Covered are the per-place
 * digit characters of the score and cost counters, the first level stopping its music when no
 * enemy building is counted, and the random choice of troop death sound. Each game-dependent test
 * sets a new Global.GAME before building scenes or levels. The sound test captures the "sound
 * <path>" lines written to Console by swapping Console.Out and restoring it afterward.
 */
using System;
using System.IO;
using Otter;
using PenniesAreGold;
using PenniesAreGold.ui;
using PenniesAreGold.Utility;
using PenniesAreGold.utility;
using Xunit;

namespace PenniesAreGold_.Tests
{
    // Rules inside the game, run in-process (they share Global's statics, so they stay in one class).
    public class RuleTests
    {
        [Fact]
        public void CountersShowOneDigitPerPlaceAndCostShadowsFollowTheirDigits()
        {
            Global.GAME = new Game("test", 720, 480, 60, false);
            Scene scene = new Scene();
            Global.GAME.Scenes.Push(scene);
            Score score = new Score(206, 4) { Scene = scene };
            score.Added();
            Global.Score = 123456;
            score.Update();
            // Going from 123456 down to 4821 checks that the two upper places are blanked rather
            // than left showing 1 and 2.
            Global.Score = 4821;
            score.Update();
            Assert.Equal("||4|8|2|1", string.Join("|", score.place_hunThousands.c, score.place_tenThousands.c, score.place_thousands.c, score.place_hundreds.c, score.place_tens.c, score.place_units.c));
            // With 7, hundreds and tens come out empty, so leading zeros show no digit.
            Global.Score = 7;
            score.Update();
            Assert.Equal("||7", string.Join("|", score.place_hundreds.c, score.place_tens.c, score.place_units.c));

            Cost cost = new Cost(-30, 38) { Scene = scene };
            cost.Added();
            Global.TroopBuildingCost = 5;
            cost.Update();
            Assert.Equal("||5", string.Join("|", cost.shadow_hundreds.c, cost.shadow_tens.c, cost.shadow_units.c));
            // 123 fills all three places, so each shadow must carry the same character as its
            // digit.
            Global.TroopBuildingCost = 123;
            cost.Update();
            Assert.Equal("1|2|3", string.Join("|", cost.shadow_hundreds.c, cost.shadow_tens.c, cost.shadow_units.c));
            Assert.Equal("1|2|3", string.Join("|", cost.place_hundreds.c, cost.place_tens.c, cost.place_units.c));
        }

        [Fact]
        public void WithNoEnemyBuildingLeftTheLevelStopsTheMusic()
        {
            // the level's entities join its lists only in the game loop, so none is counted here
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            Global.GAME = new Game("test", 720, 480, 60, false);
            LevelOne level = new LevelOne();
            Assert.True(NoSound.music.IsPlaying);
            // The music is playing right after construction, and a single Update with no counted
            // enemy building stops it.
            level.Update();
            Assert.False(NoSound.music.IsPlaying);
        }

        [Fact]
        public void TroopDeathSoundsDrawAllSevenAndABusyOnePlaysTheFirstFreeNumber()
        {
            // sounds is static and shared, so the manager is created only when it is still empty.
            if (SoundManager.sounds.Count == 0) new SoundManager();
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            // With 300 draws, the chance that a given sound is never picked is (6/7)^300, which is
            // negligible.
            for (int i = 0; i < 300; i++) Global.PlayTroopDeathSound();
            Console.SetOut(console);
            for (int n = 1; n <= 7; n++)
                Assert.Contains("sound assets/sfx/death" + n + ".ogg", output.ToString());

            // Stopping everything makes death4 free for the first request and busy for the second.
            foreach (Sound s in SoundManager.sounds.Values) s.Stop();
            output = new StringWriter();
            Console.SetOut(output);
            SoundManager.PlayRequestedSound("_death4", 0.5f);
            SoundManager.PlayRequestedSound("_death4", 0.5f);
            Console.SetOut(console);
            // The second request finds death4 playing and falls back to death1, the lowest free
            // number.
            Assert.Equal("sound assets/sfx/death4.ogg|sound assets/sfx/death1.ogg", output.ToString().Trim().Replace(Environment.NewLine, "|"));
        }
    }
}
