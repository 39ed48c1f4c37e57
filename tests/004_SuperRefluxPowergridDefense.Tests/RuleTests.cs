/*
 * Checks in-process the gauge, power, beam and sound-pool rules. Every case shares the game's
 * static Global and SoundManager state, so each one sets the values it reads before acting.
 */
using System;
using System.IO;
using SuperRefluxPowergridDefense_.entities;
using Xunit;

namespace SuperRefluxPowergridDefense_.Tests
{
    // The rules the jobs rest on, run in-process. One class, since they share the game's statics.
    public class RuleTests
    {
        static RuleTests()
        {
            // Constructed once for the class so that the static SoundManager members exist before
            // any test uses them.
            new SoundManager();
        }

        [Fact]
        public void GaugeDivisorsRunFromEmptyToFullAndClamp()
        {
            // Divisor maps a value against a maximum onto 0 to 58: empty gives 0, 2900 against the
            // power maximum gives 29, and both full and one above full give 58.
            Assert.Equal(0, Grid.Divisor(0, Global.MaxPowerOutput));
            Assert.Equal(29, Grid.Divisor(2900, Global.MaxPowerOutput));
            Assert.Equal(58, Grid.Divisor(Global.MaxBattery, Global.MaxBattery));
            Assert.Equal(58, Grid.Divisor(Global.MaxBattery + 1, Global.MaxBattery));
        }

        [Fact]
        public void GeneratorsAddPowerWhileFuelBurnsCappedAtMaxAndTheGridChargesFromIt()
        {
            // Power starts 100 below its cap and the battery one below, so a single update of each
            // shows the cap being reached rather than passed.
            Global.TotalGlobalPower = Global.MaxPowerOutput - 100;
            Global.Battery = Global.MaxBattery - 1;
            var generator = new Generator(0, 0);
            generator.AddFuel(1);
            generator.Update();
            Assert.Equal(Global.MaxPowerOutput, Global.TotalGlobalPower);

            new Grid(0, 0).Update();
            Assert.Equal(Global.MaxBattery, Global.Battery);
            Assert.Equal(58, Global.currentDivisor);

            // Once FramesPerFuel more updates have burnt the unit, the total falls back to where
            // it started.
            for (int i = 0; i < Generator.FramesPerFuel; i++) generator.Update();
            Assert.Equal(Global.MaxPowerOutput - 100, Global.TotalGlobalPower);
        }

        [Fact]
        public void ABeamWithNoScaryGirlAliveSaysReadyOnceAndCirclesItsTesla()
        {
            var output = new StringWriter();
            // Printed sound lines go into this writer so the test can compare them.
            Console.SetOut(output);
            var beam = new Otter.Scene().Add(new TeslaBeam(100, 100));
            beam.Update();
            beam.Update();
            Assert.Equal("sound assets/sfx/TeslaBeamReady.ogg" + Environment.NewLine, output.ToString());
            // Two updates with no target print the ready line once and keep the beam about 10 px
            // from its tesla.
            Assert.InRange(Otter.Util.Distance(100, 100, beam.X, beam.Y), 9.9f, 10.1f);
        }

        [Fact]
        public void TheSoundPoolPlaysIdleCopiesAndFailsWhenASingleSoundIsBusy()
        {
            var output = new StringWriter();
            Console.SetOut(output);
            // Seven requests fill copies up to _scaryGirlHit6 and leave copy 7 idle; copy 4 keeps
            // full volume while copy 5 plays at half.
            for (int i = 0; i < 7; i++) SoundManager.PlayRequestedSound("_scaryGirlHit", 1f);
            Assert.True(SoundManager.sounds["_scaryGirlHit6"].IsPlaying);
            Assert.False(SoundManager.sounds["_scaryGirlHit7"].IsPlaying);
            Assert.Equal(1f, SoundManager.sounds["_scaryGirlHit4"].Volume);
            Assert.Equal(0.5f, SoundManager.sounds["_scaryGirlHit5"].Volume);

            SoundManager.PlayRequestedSound("_click", 1f);
            SoundManager.PlayRequestedSound("_click", 1f);
            // A second _click request while the first is still playing prints the failure line.
            Assert.EndsWith("sound assets/sfx/Click.ogg" + Environment.NewLine + "playing the sound Failed" + Environment.NewLine, output.ToString());

            SoundManager.isSoundEnabled = false;
            SoundManager.PlayRequestedSound("_pickup", 1f);
            // The flag is restored at once because later tests share it.
            SoundManager.isSoundEnabled = true;
            Assert.False(SoundManager.sounds["_pickup"].IsPlaying);
        }
    }
}
