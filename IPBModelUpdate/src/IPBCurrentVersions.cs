using System;
using System.Xml.Serialization;
using System.IO;

namespace Agilent.Analytical.Instrument.IPBModel
{
    /// <summary>
    /// XmlSerializer maps the public fields Application and Models to elements, so renaming either
    /// changes the expected XML format.
    /// </summary>
    [Serializable()]
    public struct IPBCurrentVersions
    {
        public IPBApplication Application;
        public IPBModelInfo[] Models;

        /// <summary>
        /// FileMode.Create overwrites any existing file, and a failed serialization can leave it
        /// truncated.
        /// </summary>
        public void SerializeToFile(String versionsXmlPath)
        {
            using (Stream fileStream = new FileStream(versionsXmlPath, FileMode.Create, FileAccess.Write))
            {
                XmlSerializer xmlFormat = new XmlSerializer(typeof(IPBCurrentVersions));
                xmlFormat.Serialize(fileStream, this);
            }
        }

        /// <summary>
        /// Returns the XML as text. A StringWriter reports UTF-16, so the declaration says utf-16;
        /// Deserialize(String) reads the text as it is and does not go by that declaration.
        /// </summary>
        public String Serialize()
        {
            XmlSerializer xmlFormat = new XmlSerializer(typeof(IPBCurrentVersions));
            StringWriter buffer = new StringWriter();
            xmlFormat.Serialize(buffer, this);
            String result = buffer.ToString();
            buffer.Flush();
            buffer.Close();

            return result;
        }

        public static IPBCurrentVersions DeserializeFromFile(String versionsXmlPath)
        {
            using (Stream fileStream = File.Open(versionsXmlPath, FileMode.Open, FileAccess.Read))
            {
                return Deserialize(fileStream);
            }
        }

        /// <summary>
        /// The text is read as characters, so the encoding named in its XML declaration plays no
        /// part.
        /// </summary>
        public static IPBCurrentVersions Deserialize(String xmlString)
        {
            using (TextReader buffer = new StringReader(xmlString))
            {
                return (IPBCurrentVersions)new XmlSerializer(typeof(IPBCurrentVersions)).Deserialize(buffer);
            }
        }

        /// <summary>
        /// The caller owns the stream. It is read from its current position and is not closed here.
        /// </summary>
        public static IPBCurrentVersions Deserialize(Stream xmlStream)
        {
            XmlSerializer xmlFormat = new XmlSerializer(typeof(IPBCurrentVersions));
            return (IPBCurrentVersions)xmlFormat.Deserialize(xmlStream);
        }
    }
}
