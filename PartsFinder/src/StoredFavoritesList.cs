/*
 * Stores the favorites list as XML through XmlSerializer. Parts is exposed as array copies of a
 * private list. Saving serializes into memory before touching the file. Loading returns null on
 * any failure.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml.Serialization;

namespace PartsFinder {
    [Serializable()]
    public class StoredFavoritesList {
        public StoredFavoritesList() {
        }

        private List<PartsTablePart> m_parts = new List<PartsTablePart>();
        public PartsTablePart[] Parts {
            // Returns a new array, so changes a caller makes to it do not reach the stored list.
            get { return this.m_parts.ToArray(); }
            // Copies the given array into a fresh list; a null value makes the List constructor
            // throw.
            set { this.m_parts = new List<PartsTablePart>(value); }
        }

        public void AddPart(PartsTablePart part) {
            this.m_parts.Add(part);
        }
        /// <summary>
        /// Reads the whole file as text, re-encodes it as UTF-8 for the serializer, and turns any
        /// exception, such as a missing file or malformed XML, into a null result.
        /// </summary>
        public static StoredFavoritesList DeserializeFromFile(string filePath) {
            try {
                using (FileStream fs = File.OpenRead(filePath)) {
                    using (StreamReader sr = new StreamReader(fs)) {
                        string storedPartsXml = sr.ReadToEnd();
                        MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(storedPartsXml));
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(StoredFavoritesList));
                        StoredFavoritesList storedParts = (StoredFavoritesList)xmlSerializer.Deserialize(ms);
                        sr.Close();
                        fs.Close();

                        return storedParts;
                    }
                }
            } catch { }
            return null;
        }

        /// <summary>
        /// Serialization runs outside the try, so its errors reach the caller; the file is created
        /// only after it succeeds. File errors are discarded.
        /// </summary>
        public void SerializeToFile(string storedPartsPath) {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(StoredFavoritesList));
            MemoryStream stream = new MemoryStream();
            xmlSerializer.Serialize(stream, this);
            stream.Position = 0;
            try {
                using (FileStream fs = new FileStream(storedPartsPath, FileMode.Create, FileAccess.Write)) {
                    using (BinaryWriter w = new BinaryWriter(fs)) {
                        // GetBuffer can be longer than the data written, so Length limits the
                        // bytes copied to the file.
                        w.Write(stream.GetBuffer(), 0, (int)stream.Length);
                        w.Close();
                    }
                }
            } catch { }
        }
    }
}
