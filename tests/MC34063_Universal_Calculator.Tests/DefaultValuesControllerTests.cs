/*
 * Checks that DefaultValuesController keeps every entry of the shipped DefaultValues.xml through a
 * Save and Load round trip, and that it refuses a document declaring a DOCTYPE. Entries flattens
 * the lists of two DefaultValues so that whole files compare in order with one Assert.Equal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Xunit;

namespace MC34063_Universal_Calculator.Tests
{
    public class DefaultValuesControllerTests
    {
        /// <summary>
        /// Joins the fields of each IC, diode and R and C tolerance entry with "|", and a series'
        /// part values with ",". This keeps list order, so a reordered, missing or changed entry
        /// fails the comparison.
        /// </summary>
        private static IEnumerable<string> Entries(DefaultValues dv)
        {
            return dv.ICValues.Select(v => string.Join("|", v.Manufacturer, v.Name, v.MaxVin, v.MaxIsw, v.Vref, v.Accuracy, v.Vsat, v.MaxVQ, v.VsatDarlington, v.MaxFrequency, v.Tmin, v.Tmax, v.IsDefault))
                .Concat(dv.DiodeValues.Select(v => string.Join("|", v.Name, v.Vf, v.IsDefault)))
                .Concat(dv.RTolValues.Concat(dv.CTolValues).Select(v => string.Join("|", v.Name, v.Value, v.IsDefault, string.Join(",", v.PartValues))));
        }

        [Fact]
        public void SaveThenLoadGivesTheSameEntries()
        {
            DefaultValues shipped = DefaultValuesController.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DefaultValues.xml"));
            // GetTempFileName creates the file, and the finally block deletes it even when an
            // assertion fails.
            string path = Path.GetTempFileName();
            try
            {
                DefaultValuesController.Save(shipped, path);
                Assert.Equal(Entries(shipped), Entries(DefaultValuesController.Load(path)));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AFileWithADoctypeIsRefused()
        {
            byte[] xml = Encoding.UTF8.GetBytes("<!DOCTYPE MC34063_UC_DefaultValues [<!ENTITY e \"x\">]><MC34063_UC_DefaultValues />");
            // The refusal must reach the caller as an InvalidOperationException that wraps an
            // XmlException.
            var refused = Assert.Throws<InvalidOperationException>(() => DefaultValuesController.Load(new MemoryStream(xml)));
            Assert.IsType<XmlException>(refused.InnerException);
        }
    }
}
