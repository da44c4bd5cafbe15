/*
 * List view entry for a parser within-text rule. The base class keeps the selector, and this class
 * keeps the within-text value as a plain string. That value starts as "no" and is then overwritten
 * by the constructor argument, even when the argument is null.
 */
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Native.Xml
{
	#region XmlParserWithinTextRuleListViewItem: An object to represent a parser within-text rule in the list view
	// --------------------------------------------------------------------------------------------------------------

	internal class XmlParserWithinTextRuleListViewItem : BaseXmlParserRuleListViewItem
	{
		#region Class member variables

		private string _WithinText = "no";

		#endregion

		#region Constructors

		public XmlParserWithinTextRuleListViewItem(string selector, string withinText)
			: base(selector)
		{
			_WithinText = withinText;
		}

		#endregion

		#region Public properties

		public string WithinText
		{
			get { return _WithinText; }
			set { _WithinText = value; }
		}

		#endregion
	}
	#endregion
}
