/*
 * Two list-view item types for XML parser rules each pass a selector to the shared base item and
 * keep one extra string, a translate value or a within-text value, readable and writable through a
 * property.
 */
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Native.Xml.WinUI.Properties;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    internal class XmlParserTranslateRuleListViewItem : BaseXmlParserRuleListViewItem
    {
        /// <summary>
        /// The constructor always overwrites this initial value with the passed argument, whatever
        /// it is, including null.
        /// </summary>
        private string _Translate = "yes";
        public XmlParserTranslateRuleListViewItem(string selector, string translate)
            : base(selector)
        {
            _Translate = translate;
        }

        public string Translate
        {
            get { return _Translate; }
            set { _Translate = value; }
        }
    }

    internal class XmlParserWithinTextRuleListViewItem : BaseXmlParserRuleListViewItem
    {
        private string _WithinText = "no";
        public XmlParserWithinTextRuleListViewItem(string selector, string withinText)
            : base(selector)
        {
            _WithinText = withinText;
        }

        public string WithinText
        {
            get { return _WithinText; }
            set { _WithinText = value; }
        }
    }
}
