/*
 * Describes a termbase language index by name and locale, with Major derived from the locale.
 * FromXml builds the list of indexes from an indexes XML document.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.XPath;
using Garletor.Terminology.TerminologyProvider.Core;


namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    internal class LanguageIndex: IIndex
    {
        private string _locale;
        #region IIndex Members

        public string Name { get; set; }

        public string Locale
        {
            get
            {
                return this._locale;
            }
            // Setting Locale also sets Major to its first two characters: "de-DE" gives "de", and
            // "x" stays "x". A null locale throws when Length is read.
            set
            {
                this._locale = value;
                if (this._locale.Length >= 2)
                {
                    this.Major = this._locale.Substring(0, 2);
                }
                else
                {
                    this.Major = this._locale;
                }
            }
        }
        public string Major { get; set; }

        #endregion IIndex Members


        internal static List<IIndex> FromXml(string xmlIndexes)
        {
            StringReader sr = new StringReader(xmlIndexes);
            XPathDocument doc = new XPathDocument(sr);
            XPathNavigator nav = doc.CreateNavigator();
            // Each name element under an index gives one entry. Its text becomes Name and its
            // locale attribute becomes Locale; GetAttribute returns an empty string when that
            // attribute is missing, which leaves Major empty too.
            XPathNodeIterator iterator = nav.Select("/indexes/index/name");

            List<IIndex> langIndexes = new List<IIndex>();
            int number_of_nodes = iterator.Count;
            if (number_of_nodes != 0)
            {
                while (iterator.MoveNext())
                {
                    var node = iterator.Current;
                    LanguageIndex item = new LanguageIndex
                    {
                        Name = node.Value,
                        Locale = node.GetAttribute("locale", ""),
                    };

                    langIndexes.Add(item);
                }
            }
            return langIndexes;
        }
    }
}
