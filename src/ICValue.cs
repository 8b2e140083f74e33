/*
 * Holds one controller IC's datasheet limits: reference voltage and its accuracy, the two
 * saturation voltages, maximum input voltage, switch current, frequency and temperature range.
 * Every property maps to an XML attribute, so a list of these can be read from or written to XML.
 * IsDefault marks the entry to preselect. ToString gives the text a list shows and leaves out the
 * manufacturer for the catch-all entry.
 */
using System.Xml;
using System.Xml.Serialization;
using WPFLocalizeExtension.Engine;
using WPFLocalizeExtension.Extensions;
namespace MC34063_Universal_Calculator
{
    public class ICValue
    {
        #region PropertyChanged
        private string _manufacturer;
        private string _name;
        private double _vref;
        private double _accuracy;
        private double _vsat;
        private double _vsatDarlington;
        private uint _maxFreq;
        private int _Tmin;
        private int _Tmax;
        private double _maxVin;
        private double _maxVQ;
        private double _maxIsw;
        private bool _isDefault;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances while reading
        /// XML; the properties are then filled from the attributes.
        /// </summary>
        public ICValue() { }

        /// <summary>
        /// Parameters come in a different order from the fields. For the catch-all entry built in
        /// InputData, (40, 1.5, 1.25, 2, 0.7, 40, 0.7, 10000000, 0, 70) gives MaxVin 40, MaxIsw
        /// 1.5, Vref 1.25, Accuracy 2, Vsat 0.7, MaxVQ 40, VsatDarlington 0.7, MaxFrequency
        /// 10000000, Tmin 0 and Tmax 70. IsDefault is left false.
        /// </summary>
        public ICValue(string manufacturer, string name, double maxVin, double maxIsw, double vref, double accuracy, double vsat, double maxVQ, double vsatDarlington, uint maxFreq, int tmin, int tmax)
        {
            _manufacturer = manufacturer;
            _name = name;
            _vref = vref;
            _accuracy = accuracy;
            _vsat = vsat;
            _vsatDarlington = vsatDarlington;
            _maxFreq = maxFreq;
            _Tmin = tmin;
            _Tmax = tmax;
            _maxVin = maxVin;
            _maxVQ = maxVQ;
            _maxIsw = maxIsw;
        }

        [XmlAttribute]
        public string Manufacturer
        {
            get { return _manufacturer; }
            set { _manufacturer = value; }
        }

        [XmlAttribute]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [XmlAttribute]
        public double MaxVin
        {
            get { return _maxVin; }
            set { _maxVin = value; }
        }

        [XmlAttribute]
        public double MaxIsw
        {
            get { return _maxIsw; }
            set { _maxIsw = value; }
        }

        [XmlAttribute]
        public double Vref
        {
            get { return _vref; }
            set { _vref = value; }
        }
        
        [XmlAttribute]
        public double Accuracy
        {
            get { return _accuracy; }
            set { _accuracy = value; }
        }

        [XmlAttribute]
        public double Vsat
        {
            get { return _vsat; }
            set { _vsat = value; }
        }

        [XmlAttribute]
        public double MaxVQ
        {
            get { return _maxVQ; }
            set { _maxVQ = value; }
        }

        [XmlAttribute]
        public double VsatDarlington
        {
            get { return _vsatDarlington; }
            set { _vsatDarlington = value; }
        }

        [XmlAttribute]
        public uint MaxFrequency
        {
            get { return _maxFreq; }
            set { _maxFreq = value; }
        }

        [XmlAttribute]
        public int Tmin
        {
            get { return _Tmin; }
            set { _Tmin = value; }
        }

        [XmlAttribute]
        public int Tmax
        {
            get { return _Tmax; }
            set { _Tmax = value; }
        }

        [XmlAttribute]
        public bool IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }

        public override string ToString()
        {
            string other;
            // The catch-all text is resolved on each call, so it follows the current culture. When
            // Name equals it, no manufacturer is prefixed, because the catch-all entry carries
            // that same text in both fields.
            new LocTextExtension("MC34063_Universal_Calculator:Global:Andere").ResolveLocalizedValue(out other);

            if (_name == other)
            {
                return _name;
            }
            else
            {
                return _manufacturer + " " + _name;
            }
        }
        #endregion


    }
}
