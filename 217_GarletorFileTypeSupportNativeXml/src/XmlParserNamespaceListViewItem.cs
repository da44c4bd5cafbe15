/*
 * Shows one XML namespace as a list view row, with the prefix as the item text and the URI in the
 * second column, and copies both back onto the row when the namespace is replaced or refreshed.
 */
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using System;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
	class XmlParserNamespaceListViewItem : ListViewItem
	{
        private XmlParserNamespace _Namespace;

		public XmlParserNamespaceListViewItem(XmlParserNamespace ns)
		{
            this._Namespace = ns;
			// A null namespace leaves the row blank, with no URI subitem added.
			if (_Namespace == null) return;
			Text = ns.Prefix;
			SubItems.Add(ns.Uri);
		}

        public XmlParserNamespace Namespace
        {
            get { return _Namespace; }
            set 
            {
                _Namespace = value;
                if (value == null) return;
                Text = _Namespace.Prefix;
                // Index 1 is the URI subitem that the constructor adds for a non-null namespace.
                SubItems[1].Text = _Namespace.Uri;
            }
        }

        /// <summary>
        /// Re-reads Prefix and Uri so that edits made to the same namespace object show in the
        /// list.
        /// </summary>
        public void RefreshItem()
        {
            if (_Namespace == null) return;
            Text = _Namespace.Prefix;
            SubItems[1].Text = _Namespace.Uri;
        }
	}
}
