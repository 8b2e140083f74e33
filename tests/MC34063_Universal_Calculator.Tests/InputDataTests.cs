/*
 * Checks the state a new InputData starts in, and how it reacts to a new Vinmax or a new IC. Each
 * list is expected to match the shipped DefaultValues.xml plus one custom entry at its end. That
 * entry is named with the text that LocTextExtension resolves for the key Global:Andere, in
 * LocalizeDictionary's culture. The selected IC decides Vref, Vsat, Fmax and the temperature
 * range, and whether Vref may be edited.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WPFLocalizeExtension.Extensions;
using Xunit;

namespace MC34063_Universal_Calculator.Tests
{
    public class InputDataTests
    {
        /// <summary>
        /// ResolveLocalizedValue leaves null when the assembly, the Global dictionary or the key is
        /// missing, so the first test asserts a non-empty text before using it.
        /// </summary>
        private static string Other()
        {
            string other;
            new LocTextExtension("MC34063_Universal_Calculator:Global:Andere").ResolveLocalizedValue(out other);
            return other;
        }

        [Fact]
        public void StartHoldsTheShippedListsWithTheirDefaultsAndTheSelectedIcsInputs()
        {
            DefaultValues shipped = DefaultValuesController.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DefaultValues.xml"));
            var input = new InputData();
            string other = Other();
            Assert.False(string.IsNullOrEmpty(other));

            // The custom IC carries the text as both Manufacturer and Name, so the concatenation
            // holds it twice.
            Assert.Equal(shipped.ICValues.Select(v => v.Manufacturer + v.Name).Concat(new[] { other + other }), input.IcValues.Select(v => v.Manufacturer + v.Name));
            Assert.Equal(shipped.DiodeValues.Select(v => v.Name).Concat(new[] { other }), input.DiodeValues.Select(v => v.Name));
            Assert.Equal(shipped.RTolValues.Select(v => v.Name).Concat(new[] { other }), input.RtolValues.Select(v => v.Name));
            Assert.Equal(shipped.CTolValues.Select(v => v.Name).Concat(new[] { other }), input.CtolValues.Select(v => v.Name));

            Assert.True(input.SelectedICValue.IsDefault);
            Assert.True(input.SelectedDiodeValue.IsDefault);
            // Both diode selections start on the same object, not just equal values.
            Assert.Same(input.SelectedDiodeValue, input.SelectedDiode2Value);
            Assert.True(input.SelectedRtolValue.IsDefault);
            Assert.True(input.SelectedCtolValue.IsDefault);

            // The IC-dependent inputs start as copies of the default IC's fields, and DiodeVf
            // starts as the default diode's forward voltage.
            ICValue ic = input.SelectedICValue;
            Assert.Equal(ic.Vref, input.Vref);
            Assert.Equal(ic.Vsat, input.Vsat);
            Assert.Equal(ic.MaxFrequency, input.Fmax);
            Assert.Equal(ic.Tmin, input.Tmin);
            Assert.Equal(ic.Tmax, input.Tmax);
            Assert.Equal(input.SelectedDiodeValue.Vf, input.DiodeVf);
        }

        [Fact]
        public void UpDownSwitchesWhenVoutLiesInsideTheVinRange()
        {
            var input = new InputData();
            var switched = new List<bool>();
            input.UpDownSwitch += (sender, isUpDown) => switched.Add(isUpDown);

            // With the start values of 5 V in and 12 V out, Vinmax 18 gives a range of 5 to 18 V,
            // which holds Vout, so the mode becomes up/down. Vinmax 10 leaves 12 V above the
            // range, so up/down ends. The event carries the new mode each time.
            input.Vinmax = 18;
            Assert.True(input.IsUpDown);
            input.Vinmax = 10;
            Assert.False(input.IsUpDown);
            Assert.Equal(new[] { true, false }, switched);
        }

        [Fact]
        public void PlainVsatAboveTheVinRangeVsatDarlingtonOtherwise()
        {
            var input = new InputData();
            ICValue ic = input.SelectedICValue;
            Assert.Equal(ic.Vsat, input.Vsat);
            // In up/down mode Vsat becomes the IC's Darlington saturation voltage instead of its
            // plain one.
            input.Vinmax = 18;
            Assert.Equal(ic.VsatDarlington, input.Vsat);

            // Another IC chosen for the up/down range keeps to its Darlington value.
            input.SelectedICValue = input.IcValues[1];
            Assert.Equal(input.IcValues[1].VsatDarlington, input.Vsat);
        }

        [Fact]
        public void ChoosingTheCustomIcEnablesVref()
        {
            var input = new InputData();
            Assert.False(input.VrefEnabled);
            // The custom IC is the last entry, and choosing it is what turns VrefEnabled on.
            input.SelectedICValue = input.IcValues.Last();
            Assert.Equal(Other(), input.SelectedICValue.Name);
            Assert.True(input.VrefEnabled);
        }
    }
}
