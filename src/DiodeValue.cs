/*
 * Holds a diode's name, forward voltage Vf and a default flag as a record that XmlSerializer
 * writes as attributes and that displays as its name.
 */
using System.Xml.Serialization;

namespace MC34063_Universal_Calculator
{
    public class DiodeValue
    {
        private string _name;
        private double _Vf;
        private bool _isDefault;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it leaves Name null.
        /// </summary>
        public DiodeValue()
        {

        }

        /// <summary>
        /// IsDefault stays false here.
        /// </summary>
        public DiodeValue(string name, double Vf)
        {
            _name = name;
            _Vf = Vf;
        }

        [XmlAttribute]
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        [XmlAttribute]
        public double Vf
        {
            get { return this._Vf; }
            set { this._Vf = value; }
        }

        [XmlAttribute]
        public bool IsDefault
        {
            get { return this._isDefault; }
            set { this._isDefault = value; }
        }

        public override string ToString()
        {
            return _name;
        }


    }
}
