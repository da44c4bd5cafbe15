/*
 * Represents a worksheet hyperlink and writes it as a hyperlink element for the sheet XML.
 * GetXmlString chooses attributes from Type: an external link refers to its target through r:id,
 * an internal link through location, and both may carry ref, display and tooltip. The Resource
 * context and content methods throw System.Exception, and visitor acceptance does nothing.
 */
using System;
using Garletor.FileTypeSupport.Filters.Excel.Common;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using System.Collections;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;
using System.Text;
using System.Collections.Specialized;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Property
{
	public class SheetHyperlink : HyperlinkProperty
	{
		#region Public Properties

		private string _displayText;
		private string _cellSpan;
		public string DisplayText
		{
			get
			{
				return _displayText;
			}
			set
			{
				_displayText = value;
				// Stored in converted form, so GetXmlString writes the display attribute without
				// further escaping.
				_displayText = Utility.ConvertHTMLEntityToXMLEntityWithSingleQuote(_displayText);
			}
		}
		public string CellSpan
		{
			get
			{
				return _cellSpan;
			}
			set
			{
				_cellSpan = value;
			}
		}
		#endregion Public Properties

		#region Public Methods

		public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objResource)
		{
		}

		public override void Accept()
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override void HasContent(bool value)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override void SetContext(string contextName, Resource value)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override void SetContextList(string listName, ArrayList listValue)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override void SetContextTable(string listName, OrderedDictionary tblValue)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override object GetXmlString()
		{
			StringBuilder builder = new StringBuilder();
			// Type is compared exactly; a null Type throws NullReferenceException, and any value
			// other than "External" or "Internal" returns an empty builder.
			if (Type.Equals("External"))
			{
				// Example: cell span "A1", RId "rId1", no display or tooltip gives <hyperlink
				// ref="A1" r:id="rId1" />.
				builder.Append("<").Append("hyperlink").Append(" ");

				if (_cellSpan != null)
				{
					builder.Append("ref").Append("=").Append("\"").
						Append(_cellSpan).
						Append("\"");
				}

				if (RId != null)
				{
					builder.Append(" ").
						Append("r:id").
						Append("=").Append("\"").Append(RId).Append("\"");
				}

				if (_displayText != null)
				{
					builder.Append(" ").
						Append("display").Append("=").Append("\"").
						Append(this._displayText).Append("\"");
				}
				// ScreenTip goes out as stored, with no conversion applied here, unlike
				// DisplayText and Location.
				if (ScreenTip != null)
				{
					builder.Append(" ").
						Append("tooltip").Append("=").Append("\"").
						Append(ScreenTip).Append("\"");
				}
				builder.Append(" ").Append("/>");
			}
			else if (Type.Equals("Internal"))
			{
				builder.Append("<").Append("hyperlink").Append(" ");

				if (_cellSpan != null)
				{
					builder.Append("ref").Append("=").Append("\"").
						Append(_cellSpan).
						Append("\"");
				}
				// Location was already converted by the HyperlinkProperty setter; no r:id is
				// written for internal links.
				if (Location != null)
				{
					builder.Append(" ").
						Append("location").Append("=").Append("\"").
						Append(Location).Append("\"");
				}
				if (_displayText != null)
				{
					builder.Append(" ").
						Append("display").Append("=").Append("\"").
						Append(_displayText).Append("\"");
				}
				if (ScreenTip != null)
				{
					builder.Append(" ").
						Append("tooltip").Append("=").Append("\"").
						Append(ScreenTip).Append("\"");
				}
				builder.Append(" ").Append("/>");
			}
			// The StringBuilder is returned as object rather than as a string.
			return builder;
		}
		#endregion Public Methods
	}
}
