/*
 * A Calculate helper builds an OutputData from an InputData and returns the regulator type it
 * chose. Each test then sets up one case and compares every output against a value recomputed from
 * the equations: step-up, step-down, inverting, up/down, Vout equal to Vin, a new Co, and rounding
 * to the R and C series. OnTime, AssertNear and AssertDivider hold the pieces the cases share.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Xunit;

namespace MC34063_Universal_Calculator.Tests
{
    /// <summary>
    /// Drives InputData and OutputData as ParametersPage joins them; the expected values come from the
    /// MC34063 design equations, worked out here with the on-time at Vinmin (ton2) and at Vinmax (ton).
    /// </summary>
    public class OutputDataTests
    {
        private static OutputData.RegulatorType Calculate(InputData input, bool useStock, out OutputData output)
        {
            // The constructor takes the input by ref. Calculate fills the output's properties, and
            // with useStock true it moves parts onto the selected tolerance series.
            output = new OutputData(ref input);
            return output.Calculate(input, useStock);
        }

        /// <summary>
        /// The on-time of a period 1/f whose ratio ton/toff is given.
        /// </summary>
        private static double OnTime(double f, double tonPerToff)
        {
            // A period 1/f splits as ton + toff. For example, a ratio of 3 at 50 kHz gives 3 / 4 /
            // 50000 = 15 µs.
            return tonPerToff / (tonPerToff + 1) / f;
        }

        private static void AssertNear(double expected, double actual)
        {
            // The allowed error is 1e-9 absolute plus 1e-6 relative, so values near zero and large
            // ones both compare. For example, an expected 100 accepts any result within about
            // 1e-4.
            Assert.True(Math.Abs(expected - actual) <= 1e-9 + 1e-6 * Math.Abs(expected), "expected " + expected + ", got " + actual);
        }

        private static void AssertDivider(InputData input, OutputData output, double rToGnd, double rToVout)
        {
            // The resistor to ground, in kΩ, passes IDiv µA at Vref. For example, 1.25 V at 100 µA
            // gives 12.5 kΩ, and for 12 V the other resistor is then 12.5 × (12 / 1.25 − 1) =
            // 107.5 kΩ.
            AssertNear(input.Vref / (input.IDiv * 1e-6) / 1000, rToGnd);
            AssertNear(rToGnd * (Math.Abs(input.Vout) / input.Vref - 1), rToVout);
        }

        /// <summary>
        /// The ratio ton/toff of the step-up with the start values (5 V to 12 V).
        /// </summary>
        private static double StepUpRatio(InputData input)
        {
            // The step-up ratio is (Vout + Vf − Vin) / (Vin − Vsat).
            return (12 + input.DiodeVf - 5) / (5 - input.SelectedICValue.Vsat);
        }

        [Fact]
        public void StepUpWithTheStartValues()
        {
            var input = new InputData();
            OutputData output;
            Assert.Equal(OutputData.RegulatorType.UP, Calculate(input, false, out output));

            double vin = 5, vout = 12, iout = 0.1, f = 50000, vsat = input.SelectedICValue.Vsat;
            double ratio = StepUpRatio(input);
            double ton = OnTime(f, ratio);
            // The step-up peak current is 2 · Iout · (ton/toff + 1).
            double ipeak = 2 * iout * (ratio + 1);
            double l = (vin - vsat) * ton / ipeak;
            double rsc = 0.3 / ipeak;

            // Ct in pF, floored, is 4e-5 F/s times ton. For example, a ton of 15 µs gives 600 pF.
            Assert.Equal((int)Math.Floor(4e-5 * ton * 1e12), output.Ct);
            AssertNear(ipeak, output.Ipeak);
            AssertNear(ipeak, output.Iinmax);
            AssertNear(l * 1e6, output.L);
            AssertNear(rsc, output.Rsc);
            // Co in µF, rounded to six places, is 9 · Iout · ton divided by the 0.1 V start
            // ripple.
            Assert.Equal(Math.Round(9 * iout * ton / 0.1 * 1e6, 6), output.Co);
            Assert.Equal((int)f, output.Frequency);
            AssertNear(100 * ton * f, output.DutyCycle);
            // The driver resistor drops what is left of Vin after Vsat and the drop on Rsc, at
            // ipeak / 20 plus 7 mA.
            AssertNear((vin - vsat - ipeak * rsc) / (ipeak / 20 + 0.007), output.Rdriver);
            AssertNear(vout, output.Vout);
            AssertDivider(input, output, output.R1, output.R2);
            Assert.True(output.IsEnabledCo);
        }

        [Fact]
        public void ANewCoRecomputesMaxEsr()
        {
            var input = new InputData();
            OutputData output;
            Calculate(input, false, out output);

            // Setting Co by itself, without calling Calculate again, must refresh MaxESR.
            output.Co = 470;
            // The ripple left for the ESR after the comparator's and the capacitor's own share.
            double ripple = 0.1 - 1.5e-3 * output.Vout / input.Vref - 0.1 * OnTime(50000, StepUpRatio(input)) / 470e-6;
            AssertNear(ripple / output.Ipeak, output.MaxESR);
        }

        [Fact]
        public void StepDown()
        {
            // The whole range of 9 to 15 V lies above Vout = 5 V, which selects step-down.
            var input = new InputData { Vinmax = 15 };
            input.Vinmin = 9;
            input.Vout = 5;
            input.Ioutmax = 0.3;
            OutputData output;
            Assert.Equal(OutputData.RegulatorType.DOWN, Calculate(input, false, out output));

            double vsat = input.SelectedICValue.VsatDarlington, vf = input.DiodeVf, f = 50000;
            // Outside the pure step-up case, InputData uses the Darlington saturation voltage.
            Assert.Equal(vsat, input.Vsat);
            // ton2, taken at Vinmin, sizes L and Ct. ton, taken at Vinmax, gives the largest input
            // current through that L.
            double ton2 = OnTime(f, (5 + vf) / (9 - vsat - 5));
            double ton = OnTime(f, (5 + vf) / (15 - vsat - 5));
            double ipeak = 2 * 0.3;
            double l = (9 - vsat - 5) * ton2 / ipeak;
            double iinmax = (15 - vsat - 5) * ton / l;

            Assert.Equal((int)Math.Floor(4e-5 * ton2 * 1e12), output.Ct);
            AssertNear(ipeak, output.Ipeak);
            AssertNear(l * 1e6, output.L);
            AssertNear(iinmax, output.Iinmax);
            // Rsc is chosen so that it drops 0.3 V at the largest input current.
            AssertNear(0.3, output.Rsc * output.Iinmax);
            // Step-down Co is ipeak / (8 · f · Vripple), in µF.
            Assert.Equal(Math.Round(ipeak / f / (8 * 0.1) * 1e6, 6), output.Co);
            AssertDivider(input, output, output.R1, output.R2);

            // 0.2 A peak at 100 kHz and 1 V ripple needs only 0.25 µF.
            input.Ioutmax = 0.1;
            input.Frequency = 100000;
            input.Vripplepp = 1;
            Calculate(input, false, out output);
            Assert.Equal(0.25, output.Co);
            Assert.False(double.IsInfinity(output.MaxESR));
        }

        [Fact]
        public void Inverting()
        {
            var input = new InputData { Vinmax = 14 };
            input.Vinmin = 10;
            // A negative Vout selects the inverting circuit.
            input.Vout = -12;
            OutputData output;
            Assert.Equal(OutputData.RegulatorType.INVERT, Calculate(input, false, out output));

            double vsat = input.SelectedICValue.VsatDarlington, vf = input.DiodeVf, f = 50000;
            // The inverting ratio uses |Vout| + Vf over Vin − Vsat, without subtracting Vin as the
            // step-up ratio does.
            double ratio2 = (12 + vf) / (10 - vsat);
            double ton2 = OnTime(f, ratio2);
            double ton = OnTime(f, (12 + vf) / (14 - vsat));
            double ipeak = 2 * 0.1 * (ratio2 + 1);
            double l = (10 - vsat) * ton2 / ipeak;

            Assert.Equal((int)Math.Floor(4e-5 * ton2 * 1e12), output.Ct);
            AssertNear(ipeak, output.Ipeak);
            AssertNear(l * 1e6, output.L);
            AssertNear((14 - vsat) * ton / l, output.Iinmax);
            AssertNear(0.3, output.Rsc * output.Iinmax);
            Assert.Equal(Math.Round(9 * 0.1 * ton2 / 0.1 * 1e6, 6), output.Co);
            // The reported Vout keeps its negative sign.
            AssertNear(-12, output.Vout);
            // R2 is the resistor to ground here, R1 the one to Vout.
            AssertDivider(input, output, output.R2, output.R1);
        }

        [Fact]
        public void StepUpDown()
        {
            // A range of 6 to 18 V holds the 12 V output, so the circuit is up/down.
            var input = new InputData { Vinmax = 18 };
            input.Vinmin = 6;
            OutputData output;
            Assert.Equal(OutputData.RegulatorType.UP_DOWN, Calculate(input, false, out output));

            // Up/down has two switches and two diodes, so both saturation voltages and both
            // forward drops enter every equation.
            double vsat = input.SelectedICValue.VsatDarlington, vsat2 = input.Vsat2, vfs = input.DiodeVf + input.Diode2Vf, f = 50000;
            double ratio2 = (12 + vfs) / (6 - vsat - vsat2);
            double ton2 = OnTime(f, ratio2);
            double ton = OnTime(f, (12 + vfs) / (18 - vsat - vsat2));
            double ipeak = 2 * 0.1 * (ratio2 + 1);
            double l = (6 - vsat - vsat2) * ton2 / ipeak;
            double iinmax = (18 - vsat - vsat2) * ton / l;
            double rsc = 0.3 / iinmax;
            // RBE is 200 / ipeak. RB then drops the voltage left after both saturations and Rsc,
            // at ipeak / 20 plus the current Vsat2 / RBE through RBE.
            double rbe = 200 / ipeak;

            Assert.Equal((int)Math.Floor(4e-5 * ton2 * 1e12), output.Ct);
            AssertNear(ipeak, output.Ipeak);
            AssertNear(l * 1e6, output.L);
            AssertNear(iinmax, output.Iinmax);
            AssertNear(rsc, output.Rsc);
            AssertNear(rbe, output.RBE);
            AssertNear((6 - vsat - ipeak * rsc - vsat2) / (ipeak / 20 + vsat2 / rbe), output.RB);
            Assert.Equal(Math.Round(9 * 0.1 * ton2 / 0.1 * 1e6, 6), output.Co);
            AssertDivider(input, output, output.R1, output.R2);
        }

        [Fact]
        public void VoutEqualToVinHasNoCircuit()
        {
            var input = new InputData();
            input.Vout = 5;
            // A Vout of 5 V equals the start Vin of 5 V, so no regulator type fits and Calculate
            // throws.
            Assert.Throws<InvalidEnumArgumentException>(() => { OutputData output; Calculate(input, false, out output); });
        }

        /// <summary>
        /// True when the value, scaled into one decade, is an entry of the series (10 closes it).
        /// </summary>
        private static bool InSeries(double value, TolValue series)
        {
            // The 1e-9 keeps an exact power of ten, whose Log10 may land just under the integer,
            // in its own decade. For example, 4700 gives a decade of 1000 and a scaled value of
            // 4.7.
            double decade = Math.Pow(10, Math.Floor(Math.Log10(value) + 1e-9));
            // 10 is added so that a value just under the next power of ten, which scales to nearly
            // 10, still counts as matching.
            return series.PartValues.Concat(new[] { 10.0 }).Any(p => Math.Abs(p - value / decade) < 1e-6);
        }

        [Fact]
        public void StockPartsComeFromTheChosenSeries()
        {
            var input = new InputData();
            OutputData output;
            Calculate(input, true, out output);
            TolValue r = input.SelectedRtolValue, c = input.SelectedCtolValue;

            // R1 and R2 are in kΩ, hence the factor 1000 before scaling.
            Assert.True(InSeries(output.R1 * 1000, r), "R1 " + output.R1);
            Assert.True(InSeries(output.R2 * 1000, r), "R2 " + output.R2);
            Assert.True(InSeries(output.Rsc, r), "Rsc " + output.Rsc);
            Assert.True(InSeries(output.Rdriver, r), "Rdriver " + output.Rdriver);
            Assert.True(InSeries(output.Ct, c), "Ct " + output.Ct);
            Assert.True(InSeries(output.Co, c), "Co " + output.Co);
            // After rounding, Vout and IDiv are recomputed from the rounded divider, with IDiv in
            // µA, rounded: V / kΩ × 1000.
            AssertNear(input.Vref * (output.R1 + output.R2) / output.R1, output.Vout);
            Assert.Equal(Math.Round(input.Vout / (output.R1 + output.R2) * 1000), output.IDiv);
            // Rsc is rounded down, so the current limit lies at or above the peak current.
            Assert.True(0.3 / output.Rsc >= output.Iinmax);
        }

        [Fact]
        public void TheCustomSeriesIsNotRoundedAndTheOtherListStillIs()
        {
            var input = new InputData();
            OutputData exact;
            Calculate(input, false, out exact);

            // The last entries are the custom series, for which rounding to stock leaves every
            // listed property exactly as computed.
            input.SelectedRtolValue = input.RtolValues.Last();
            input.SelectedCtolValue = input.CtolValues.Last();
            OutputData custom;
            Calculate(input, true, out custom);
            foreach (string name in new[] { "R1", "R2", "Rsc", "Rdriver", "Ct", "L", "Co", "Vout", "Frequency" })
            {
                var property = typeof(OutputData).GetProperty(name);
                Assert.Equal(property.GetValue(exact, null), property.GetValue(custom, null));
            }

            // With only the C series back on its default, R1 stays unrounded while Ct moves onto
            // the C series.
            input.SelectedCtolValue = input.CtolValues.First(v => v.IsDefault);
            OutputData mixed;
            Calculate(input, true, out mixed);
            Assert.Equal(exact.R1, mixed.R1);
            Assert.True(InSeries(mixed.Ct, input.SelectedCtolValue), "Ct " + mixed.Ct);
        }
    }
}
