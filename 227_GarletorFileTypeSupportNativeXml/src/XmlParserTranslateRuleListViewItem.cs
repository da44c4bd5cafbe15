/*
 * List view entry for a parser translate rule. The base class keeps the rule's selector, and this
 * class keeps the translate value as a plain string. That value starts as "yes" until the
 * constructor replaces it with its argument.
 */
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Native.Xml
{
	#region XmlParserTranslateRuleListViewItem: An object to represent a parser translate rule in the list view
	// -------------------------------------------------------------------------------------------------------

	internal class XmlParserTranslateRuleListViewItem : BaseXmlParserRuleListViewItem
	{
		#region Class member variables

		private string _Translate = "yes";

		#endregion

		#region Constructors

		public XmlParserTranslateRuleListViewItem(string selector, string translate)
			: base(selector)
		{
			_Translate = translate;
		}

		#endregion

		#region Public properties

		public string Translate
		{
			get { return _Translate; }
			set { _Translate = value; }
		}

		#endregion
	}
	#endregion
}
