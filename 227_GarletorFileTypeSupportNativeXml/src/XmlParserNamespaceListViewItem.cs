/*
 * Wraps an XmlParserNamespace as one row of the namespace list view. The prefix is the row text
 * and the URI is the second column. The row keeps a reference to the same object, so edits made to
 * that object are shown once RefreshItem is called.
 */
using System;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml
{
    /// <summary>
    /// This object represents a line in the XML namespace list WinForms control.
    /// </summary>
    internal class XmlParserNamespaceListViewItem : System.Windows.Forms.ListViewItem
    {
        #region Fields

        private FilterSettings.XmlParserNamespace _Namespace;

        #endregion

        #region Constructors

        public XmlParserNamespaceListViewItem
            (FilterSettings.XmlParserNamespace ns)
        {
            _Namespace = ns;
            // The URI subitem is added only for a non-null namespace, and the setter and
            // RefreshItem write to SubItems[1].
            if (_Namespace != null)
            {
                Text = ns.Prefix;
                SubItems.Add(ns.Uri);
            }
        }

        #endregion

        #region Properties

        public FilterSettings.XmlParserNamespace Namespace
        {
            get { return _Namespace; }
            set
            {
                _Namespace = value;

                if (value != null)
                {
                    Text = _Namespace.Prefix;
                    SubItems[1].Text = _Namespace.Uri;
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Re-reads prefix and URI from the held object, because the row text does not follow
        /// in-place changes to it.
        /// </summary>
        public void RefreshItem()
        {
            if (_Namespace != null)
            {
                Text = _Namespace.Prefix;
                SubItems[1].Text = _Namespace.Uri;
            }
        }
        #endregion
    }
}
