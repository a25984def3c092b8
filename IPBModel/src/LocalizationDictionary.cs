using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.Globalization;

    [Serializable()]
    public class LocalizationDictionary : Dictionary<string, string>, IXmlSerializable, System.Runtime.Serialization.ISerializable {
        const string DictionaryNodeName = "Dictionary";
        const string ItemNodeName = "Item";
        const string KeyNodeName = "Key";
        const string ValueNodeName = "Value";

        #region serializers
        XmlSerializer keySerializer = null;
        protected XmlSerializer ValueSerializer {
            get {
                if ( this.valueSerializer == null ) {
                    this.valueSerializer = new XmlSerializer( typeof( string ) );
                }
                return this.valueSerializer;
            }
        }

        XmlSerializer valueSerializer = null;
        private XmlSerializer KeySerializer {
            get {
                if ( this.keySerializer == null ) {
                    this.keySerializer = new XmlSerializer( typeof( string ) );
                }
                return this.keySerializer;
            }
        }
        #endregion

        #region constructors
        public LocalizationDictionary() : base() { }
        public LocalizationDictionary( IDictionary<string, string> dictionary)
            : base( dictionary ) { }
        public LocalizationDictionary( IEqualityComparer<string> comparer )
            : base( comparer ) { }
        public LocalizationDictionary( int capacity )
            : base( capacity ) { }
        public LocalizationDictionary( IDictionary<string, string> dictionary, IEqualityComparer<string> comparer )
            : base( dictionary, comparer ) { }
        public LocalizationDictionary( int capacity, IEqualityComparer<string> comparer )
            : base( capacity, comparer ) { }
        #endregion

        #region SerializationConstructors
        protected LocalizationDictionary( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) {
            int itemCount = info.GetInt32( "ItemCount" );
            for ( int i = 0; i < itemCount; i++ ) {
                KeyValuePair<string, string> kvp = ( KeyValuePair<string, string> ) info.GetValue( String.Format( "Item{0}", i ), typeof( KeyValuePair<string, string> ) );
                this.Add( kvp.Key, kvp.Value );
            }
        }
        #endregion

        #region ISerializable member
        void System.Runtime.Serialization.ISerializable.GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) {
            info.AddValue( "ItemCount", this.Count );
            int itemIdx = 0;
            foreach ( KeyValuePair<string, string> kvp in this ) {
                info.AddValue( String.Format( "Item{0}", itemIdx ), kvp, typeof( KeyValuePair<string, string> ) );
                itemIdx++;
            }
        }
        #endregion

        void IXmlSerializable.WriteXml( XmlWriter writer ) {
            foreach ( KeyValuePair<string, string> keyValue in this ) {
                writer.WriteStartElement( ItemNodeName );

                writer.WriteStartElement( KeyNodeName );
                this.KeySerializer.Serialize( writer, keyValue.Key );
                writer.WriteEndElement();

                writer.WriteStartElement( ValueNodeName );
                this.ValueSerializer.Serialize( writer, keyValue.Value );
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }

        void IXmlSerializable.ReadXml( XmlReader reader ) {
            if ( reader.IsEmptyElement ) {
                return;
            }

            if ( !reader.Read() ) {
                throw new XmlException( "Error in Deserialization of Dictionary" );
            }

            while ( reader.NodeType != XmlNodeType.EndElement ) {
                reader.ReadStartElement( ItemNodeName );

                reader.ReadStartElement( KeyNodeName );
                string key = ( string ) this.KeySerializer.Deserialize( reader );
                reader.ReadEndElement();

                reader.ReadStartElement( ValueNodeName );
                string value = ( string ) this.ValueSerializer.Deserialize( reader );
                reader.ReadEndElement();

                reader.ReadEndElement();

                this.Add( key, value );

                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        XmlSchema IXmlSerializable.GetSchema() {
            return null;
        }

        /// <summary>
        /// Sets the string value for the locale in the dictionary.
        /// If already there, it just replaces it
        /// </summary>
        /// <param name="locale">Locale key</param>
        /// <param name="value">locale specicif string</param>
        public void SetLocaleInDictionary(string locale, string value ) {
            // if in dictionary already, just set item to new string.
            if (this.ContainsKey(locale)) {
                this[locale] = value;
            }
            // otherwise, add item to the localization dictionary
            else {
                this.Add(locale, value);
            }
        }

        /// <summary>
        /// Exact match for the locale key, but returns null 
        /// if the locale is not in the dictionary.
        /// </summary>
        public String GetLocaleFromDictionary(String locale) {
            if (this.ContainsKey(locale))
                return this[locale];

            return null;
        }

        public void RemoveLocaleFromDictionary(String locale) {
            if (this.ContainsKey(locale))
                this.Remove(locale);
        }


        /// <summary>
        /// Finds the equivalent value in the dictionary if there is a match for the language. If not, it 
        /// falls back to the parent cultures and finally to English.
        /// Returns "" if no locale match found.
        /// </summary>
        /// <param name="cultureInfo">Culture info that should match locale string in the dictionary</param>
        /// <returns>locale matching string</returns>
        public String GetLocaleFromDictionary(CultureInfo cultureInfo ) {
            return GetLocaleFromDictionary( cultureInfo, true );
        }

        
        public String GetLocaleFromDictionary( CultureInfo cultureInfo, bool useLanguageFallback) {

            if ( this.ContainsKey( cultureInfo.TwoLetterISOLanguageName ) && !String.IsNullOrEmpty( this[cultureInfo.TwoLetterISOLanguageName] ) )
                return this[ cultureInfo.TwoLetterISOLanguageName ];

            if (this.ContainsKey(cultureInfo.ThreeLetterWindowsLanguageName) && !String.IsNullOrEmpty(this[cultureInfo.ThreeLetterWindowsLanguageName]))
                return this[cultureInfo.ThreeLetterWindowsLanguageName];

            if ( this.ContainsKey( cultureInfo.ThreeLetterISOLanguageName ) && !String.IsNullOrEmpty( this[cultureInfo.ThreeLetterISOLanguageName] ) )
                return this[ cultureInfo.ThreeLetterISOLanguageName ];

            // all else fails, see if there is a native name key.
            if ( this.ContainsKey( cultureInfo.NativeName ) && !String.IsNullOrEmpty( this[ cultureInfo.NativeName ] ) )
                return this[cultureInfo.NativeName];

            // all else fails, see if there is a full name key.
            if ( this.ContainsKey( cultureInfo.Name ) && !String.IsNullOrEmpty( this[cultureInfo.Name] ) )
                return this[ cultureInfo.Name ];

            // all else fails, see if there is an equivalent key as named in English.
            if ( this.ContainsKey( cultureInfo.EnglishName ) && !String.IsNullOrEmpty( this[cultureInfo.EnglishName] ) )
                return this[ cultureInfo.EnglishName ];

            // if we are to search down the heirarchy of locales, try it.
            if (useLanguageFallback && cultureInfo.Parent != null && cultureInfo.Parent.TwoLetterISOLanguageName != "iv")    // this is to say not culture invariant.
                return GetLocaleFromDictionary( cultureInfo.Parent );

            // finally try for the the most common situation.
            if (useLanguageFallback && this.ContainsKey("en"))
                return GetLocaleFromDictionary( "en" ) ?? string.Empty;

            // worst case, return an empty string so nothing is displayed.
            return string.Empty;
        }
    }
