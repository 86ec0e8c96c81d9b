/*
 * xUnit tests that build FOCSystem instances, run propagate and check the resulting Signal. Chain
 * assembles a full system of source, modulator, detector and four optional components at indexes 0
 * to 3, and most tests start from it, so changing any value there shifts the expected numbers.
 * Further tests cover the detector's spec-sheet case, BER range errors, saving and loading through
 * SystemFileBinder, and reordering and removing optional components.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using FOSDET;
using Xunit;

public class FOCSystemTests
{
    static ModulatorCustom Modulator(double ber, double dataRate)
    {
        return new ModulatorCustom { BER = ber, DataRate = dataRate, InsertionLoss = 3, RiseTime = 2e-11, Cost = 500 };
    }

    static APDCustom Apd(double specBer, double specRate)
    {
        return new APDCustom { Neff = 0.8, Gain = 10, NoiseFactorX = 0.5, MinPower = 1e-6, LambdaMinPower = 1.55e-6,
                               SpecSheetBER = specBer, SpecSheetDataRate = specRate, RiseTime = 3e-11, Cost = 200 };
    }

    static FOCSystem Chain()
    {
        FOCSystem system = new FOCSystem();
        system.Source = new SourceCustom { Lambda = 1.55e-6, Power = 0.01, Dlambda = 1e-10, RiseTime = 1e-11, Cost = 1000 };
        system.Modulator = Modulator(1e-9, 1e9);
        system.Detector = Apd(1e-9, 1e9);
        system.addComponent(new FiberCustom { Length = 5e4, Dinter = 1e-15, Dintra = 1.7e-5, Dpmd = 3e-15, Alpha = 2e-4, Cost = 0.5 }, 0);
        system.addComponent(new Coupler1(), 1);
        system.addComponent(new DCM1(), 2);
        system.addComponent(new EDFACustom { Gdb = 20, PsatdBm = 20, NF = 4, Dpmd = 1e-13, Cost = 1500 }, 3);
        return system;
    }

    static void Close(double expected, double actual)
    {
        // The tolerance is relative, one millionth of the expected value on either side: for -11
        // the range is -11.000011 to -10.999989, and an expected 0 would demand an exact match.
        Assert.InRange(actual, expected - Math.Abs(expected) * 1e-6, expected + Math.Abs(expected) * 1e-6);
    }

    [Fact]
    public void RunDerivesPowerCostDispersionAndSnrThroughTheWholeChain()
    {
        FOCSystem system = Chain();
        system.propagate();
        Signal s = system.Signal;

        // -20 dBW source, -3 modulator, -10 fiber, -0.5 coupler, -7.5 DCM, +20 EDFA, +10 APD gain.
        Close(-11, s.power);
        // Fiber cost is 0.5 $/m × 5e4 m = 25000. The source, modulator, EDFACustom and detector
        // give 1000, 500, 1500 and 200, and Coupler1 and DCM1 give the 30 and the other 1500.
        Close(1000 + 500 + 25000 + 30 + 1500 + 1500 + 200, s.cost);
        Close(1e-10, s.specWidth);
        Close(5e-11, s.interDispersion);
        // The fiber adds Dintra × Length × specWidth = 1.7e-5 × 5e4 × 1e-10 = 8.5e-11, and the
        // other components take 5e-11 back off.
        Close(8.5e-11 - 5e-11, s.intraDispersion);
        Close(3e-15 * Math.Sqrt(5e4) + 3e-13 + 1e-13, s.pmDispersion);
        // This is the sum of squared rise times: (1e-11)² + (2e-11)² + (3e-11)² = 1e-22 + 4e-22 +
        // 9e-22.
        Close(1.4e-21, s.riseTimes);
        Close(7e-10, s.deltaPulseWidthMax);
        Close(7.1597113e-11, s.deltaPulseWidthActual);
        Close(1.0186875e-7, s.sigma2EDFA);
        Close(8.0380366e-10, s.sigma2Shot);
        Assert.InRange(s.snrMin, 143.89, 143.90);
        Assert.InRange(s.snrReal, 61450, 61456);
    }

    [Fact]
    public void ApdAtItsSpecSheetPowerAndBerGivesTheMinimumSnr()
    {
        FOCSystem system = new FOCSystem();
        // Source power of 1e-6 W at 1.55e-6 m matches the detector's MinPower and LambdaMinPower,
        // and the BER and data rate match its spec sheet, so the real SNR should equal the minimum
        // within 1%.
        system.Source = new SourceCustom { Lambda = 1.55e-6, Power = 1e-6 };
        system.Modulator = new ModulatorCustom { BER = 1e-9, DataRate = 2.5e9 };
        APDCustom apd = Apd(1e-9, 2.5e9);
        apd.RiseTime = 0;
        system.Detector = apd;

        system.propagate();

        Assert.InRange(system.Signal.snrReal / system.Signal.snrMin, 0.99, 1.01);
    }

    [Fact]
    public void BerOutsideZeroToOneIsReportedForTheSystemAndTheDetector()
    {
        FOCSystem system = Chain();
        system.Modulator = Modulator(1.5, 1e9);
        ArgumentOutOfRangeException e = Assert.Throws<ArgumentOutOfRangeException>(() => system.propagate());
        Assert.Contains("BER between 0 and 1", e.Message);

        // Each case starts from a fresh chain, so the bad modulator BER cannot mask the detector
        // check.
        system = Chain();
        system.Detector = Apd(-0.1, 1e9);
        e = Assert.Throws<ArgumentOutOfRangeException>(() => system.propagate());
        Assert.Contains("BER between 0 and 1", e.Message);
    }

    [Fact]
    public void SavedChainLoadsBackAndOtherFilesAreRefused()
    {
        FOCSystem saved = Chain();
        MemoryStream stream = new MemoryStream();
        new BinaryFormatter().Serialize(stream, saved);
        stream.Position = 0;

        // Loading goes through SystemFileBinder, which resolves only this program's types and
        // List<OptionalComponent>. The chain must come back in the same order and give the same
        // Signal text once both copies are propagated.
        FOCSystem loaded = (FOCSystem)new BinaryFormatter { Binder = new SystemFileBinder() }.Deserialize(stream);

        Assert.Equal(new[] { "Custom Fiber", "Coupler 1", "DCM 1", "Custom EDFA" },
                     loaded.OptionalComponents.ConvertAll(c => c.Name).ToArray());
        Assert.Equal(0.01, ((SourceCustom)loaded.Source).Power);
        saved.propagate();
        loaded.propagate();
        Assert.Equal(saved.Signal.ToString(), loaded.Signal.ToString());

        MemoryStream junk = new MemoryStream(System.Text.Encoding.ASCII.GetBytes("not a saved chain"));
        Assert.Throws<SerializationException>(() => new BinaryFormatter().Deserialize(junk));
    }

    [Fact]
    public void MoveAndRemoveReorderTheOptionalComponents()
    {
        FOCSystem system = Chain();

        // moveUp(2) puts DCM 1 ahead of Coupler 1, then moveDown(0) moves Custom Fiber from index
        // 0 to index 1, behind DCM 1.
        system.moveUp(2);
        system.moveDown(0);
        Assert.Equal(new[] { "DCM 1", "Custom Fiber", "Coupler 1", "Custom EDFA" },
                     system.OptionalComponents.ConvertAll(c => c.Name).ToArray());

        system.removeComponent(1);
        Assert.Equal(new[] { "DCM 1", "Coupler 1", "Custom EDFA" },
                     system.OptionalComponents.ConvertAll(c => c.Name).ToArray());
    }
}
