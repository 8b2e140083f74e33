using System;
using System.Xml.Serialization;

namespace MC34063_Universal_Calculator
{
    /// <summary>
    /// Provides a container for default property values to allow easy serialization and deserialization
    /// </summary>
    [Serializable]
    [XmlRoot("MC34063_UC_DefaultValues")]
    public class DefaultValues
    {
        /// <summary>
        /// Backing value for <see cref="ICValues"/>
        /// </summary>
        private ICValue[] _icValues;

        /// <summary>
        /// Backing value for <see cref="DiodeValues"/>
        /// </summary>
        private DiodeValue[] _diodeValues;

        /// <summary>
        /// Backing value for <see cref="RTolValues"/>
        /// </summary>
        private TolValue[] _rtolValues;

        /// <summary>
        /// Backing value for <see cref="CTolValues"/>
        /// </summary>
        private TolValue[] _ctolValues;

        /// <summary>
        /// Initializes a new instance of the DefaultValues class
        /// </summary>
        public DefaultValues()
        {
        }
        /// <summary>
        /// Returns array of IC values
        /// </summary>
        [XmlArray("ICValues"), XmlArrayItem("ICValue")]
        public ICValue[] ICValues
        {
            // Null when the ICValues element is missing from the loaded file. Callers must check
            // before enumerating.
            get { return _icValues; }
            set { _icValues = value; }
        }

        /// <summary>
        /// Returns array of Diode values
        /// </summary>
        [XmlArray("DiodeValues"), XmlArrayItem("DiodeValue")]
        public DiodeValue[] DiodeValues
        {
            // The element names set here and in XmlArrayItem form the file format. Renaming them
            // stops existing files from loading these entries.
            get { return _diodeValues; }
            set { _diodeValues = value; }
        }

        /// <summary>
        /// Returns array of resistor Tolerance values
        /// </summary>
        [XmlArray("RTolValues"), XmlArrayItem("RTolValue")]
        public TolValue[] RTolValues
        {
            // Uses the same TolValue type as CTolValues. Only the element names RTolValues and
            // RTolValue keep resistor and capacitor tolerances apart in the XML.
            get { return _rtolValues; }
            set { _rtolValues = value; }
        }

        /// <summary>
        /// Returns array of capacitor Tolerance values
        /// </summary>
        [XmlArray("CTolValues"), XmlArrayItem("CTolValue")]
        public TolValue[] CTolValues
        {
            // Read from CTolValues and CTolValue elements. It stays null if the file has none.
            get { return _ctolValues; }
            set { _ctolValues = value; }
        }
    }
}
