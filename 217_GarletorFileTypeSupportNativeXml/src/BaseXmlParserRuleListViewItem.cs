/*
 * Holds one XML parser rule as a row in a Windows Forms list: the XPath selector plus its context
 * properties, tag-pair formatting and advanced tag properties. The selector is copied into Text,
 * which the list uses for sorting, while the other three are plain stored values that callers set
 * and read.
 */
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    internal class BaseXmlParserRuleListViewItem : ListViewItem
    {
        private string _XPathSelector;
        private XmlContextProperties _XmlContextProperties;
        private FormattingGroupSettings _TagPairFormattingSettings;
        private XmlParserRuleAdvancedTagProperties _AdvancedTagProperties;

        public BaseXmlParserRuleListViewItem(string selector)
        {
            _XPathSelector = selector;
            // The Text property in being used for sorting purpose
            Text = selector;
        }
       
        public string XPathSelector
        {
            get { return _XPathSelector; }
            set 
            { 
                _XPathSelector = value;
                // Keeps Text in step with the selector so the list shows and sorts by the new
                // value; setting only the field would leave the row on the old selector.
                Text = _XPathSelector;
            }
        }

        public XmlContextProperties XmlContextProperties
        {
            get { return _XmlContextProperties; }
            set { _XmlContextProperties = value; }
        }

        public FormattingGroupSettings TagPairFormattingSettings
        {
            get { return _TagPairFormattingSettings; }
            set { _TagPairFormattingSettings = value; }
        }

        public XmlParserRuleAdvancedTagProperties AdvancedTagProperties
        {
            get { return _AdvancedTagProperties; }
            set { _AdvancedTagProperties = value; }
        }
    }
}
