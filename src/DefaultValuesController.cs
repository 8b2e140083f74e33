using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace MC34063_Universal_Calculator
{
    /// <summary>
    /// Provides static methods to load and save DefaultValues objects.
    /// </summary>
    public static class DefaultValuesController
    {
        /// <summary>
        /// Loads a DefaultValues object from the specified file.
        /// </summary>
        /// <param name="filename">Name of the file to load</param>
        /// <returns>The loaded DefaultValues object</returns>
        public static DefaultValues Load(string filename)
        {
            DefaultValues dv = null;
            // FileMode.Open throws if the file does not exist.
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                dv = Load(fs);
                fs.Close();
            }
            return dv;
        }
        /// <summary>
        /// Loads a DefaultValues object from the specified stream.
        /// </summary>
        /// <param name="fs">Stream to load from</param>
        /// <returns>The loaded DefaultValues object</returns>
        public static DefaultValues Load(Stream fs)
        {
            XmlSerializer ser = new XmlSerializer(typeof(DefaultValues));
            XmlReaderSettings settings = new XmlReaderSettings();
            // Any DOCTYPE makes reading throw XmlException, and a null resolver means no external
            // resources are fetched.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            // XmlReaderSettings.CloseInput defaults to false, so disposing the reader leaves the
            // stream open.
            using (XmlReader reader = XmlReader.Create(fs, settings))
            {
                // Throws InvalidOperationException when the root element is not
                // MC34063_UC_DefaultValues.
                DefaultValues dv = (DefaultValues)ser.Deserialize(reader);
                return dv;
            }
        }

        /// <summary>
        /// Saves the specified DefaultValues object to a file.
        /// </summary>
        /// <param name="dv">DefaultValues to save</param>
        /// <param name="filename">File to save to</param>
        public static void Save(DefaultValues dv, string filename)
        {
            // FileMode.Create truncates any existing file before writing.
            using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                Save(dv, fs);
                fs.Close();
            }
        }
        /// <summary>
        /// Saves a DefaultValues object to the specified stream.
        /// </summary>
        /// <param name="dv">DefaultValues to save</param>
        /// <param name="fs">Stream to write to</param>
        public static void Save(DefaultValues dv, Stream fs)
        {
             // Encoding.UTF8 writes a byte order mark. Disposing the XmlTextWriter also closes fs,
             // so the caller cannot write to the stream afterwards.
             using (XmlTextWriter tw = new XmlTextWriter(fs, Encoding.UTF8))
            {
                tw.Formatting = Formatting.Indented;
                XmlSerializer ser = new XmlSerializer(typeof(DefaultValues));
                ser.Serialize(tw, dv);
            }
        }
    }
}
