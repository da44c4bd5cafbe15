/*
 * Abstract holder for the hyperlink data that SheetHyperlink and ObjectHyperLink render as XML.
 * Values are stored as given, except Location, which is converted on assignment.
 */
using Garletor.FileTypeSupport.Filters.Excel.Common;
using Garletor.FileTypeSupport.Filters.Excel.Factory;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Property
{
	public abstract class HyperlinkProperty : BaseProperty
	{
		#region Public Properties

		private string _rId;
		private string _screenTip;
		private string _type;
		private string _target;
		private string _location;
		private string _sourceURL;
		private bool _isOleObjectLink;

		public bool IsOleObjectLink
		{
			get
			{
				return _isOleObjectLink;
			}
			set
			{
				_isOleObjectLink = value;
			}
		}

		public string RId
		{
			get
			{
				return _rId;
			}
			set
			{
				_rId = value;
			}
		}

		public string ScreenTip
		{
			get
			{
				return _screenTip;
			}
			set
			{
				_screenTip = value;
			}
		}

		/// <summary>
		/// SheetHyperlink compares this exactly with "External" and "Internal" to choose which
		/// attributes it writes.
		/// </summary>
		public string Type       // External, Internal
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

		public string Target
		{
			get
			{
				return _target;
			}
			set
			{
				_target = value;
			}
		}

		public string Location
		{
			get
			{
				return _location;
			}
			set
			{
				// Conversion happens in the setter, so the getter returns converted text and
				// SheetHyperlink writes it into the location attribute unchanged.
				_location = Utility.ConvertHTMLEntityToXMLEntityWithSingleQuote(value);
			}
		}

		public string SourceURL
		{
			get
			{
				return _sourceURL;
			}
			set
			{
				_sourceURL = value;
			}
		}

		#endregion Public Properties
	}
}
