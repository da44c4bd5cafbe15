/*
 * Renders a hyperlink attached to a drawing object as a DrawingML a:hlinkClick element. Apart from
 * GetHyperLinkXmlString, every Resource override throws System.Exception, so the object is filled
 * through the inherited properties and only read back as XML.
 */
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Property
{
	public class ObjectHyperLink : HyperlinkProperty
	{
		#region Public Methods

		public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objResource)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override void Accept()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override void HasContent(bool value)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override void SetContext(string contextName, Resource value)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override void SetContextList(string listName, ArrayList listValue)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override void SetContextTable(string listName, OrderedDictionary tblValue)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Returns the StringBuilder itself, typed as object, rather than a string.
		/// </summary>
		public override object GetHyperLinkXmlString()
		{
			StringBuilder builder = new StringBuilder();
			// A null RId becomes empty, both on this object and in the output, so r:id is always
			// written, possibly as r:id="".
			if (RId == null)
				RId = string.Empty;
			// Both namespace prefixes are declared on the element itself, so the fragment parses
			// on its own whatever the surrounding document declares.
			builder.Append("<").Append("a:hlinkClick").Append(" ")
			.Append("xmlns:r").Append("=").Append("\"").Append("http://schemas.openxmlformats.org/officeDocument/2006/relationships").Append("\"").Append(" ")
			.Append("xmlns:a").Append("=").Append("\"").Append("http://schemas.openxmlformats.org/drawingml/2006/main").Append("\"").Append(" ")
			.Append("r:id").Append("=").Append("\"").Append(RId).Append("\"").Append(" ");

			// The tooltip is appended only when non-empty and is written with XML entity
			// conversion applied.
			if (!string.IsNullOrEmpty(ScreenTip))
				builder.Append("tooltip").Append("=").Append("\"").Append(System.Security.SecurityElement.Escape(ScreenTip)).Append("\"").Append(" ");

			// Every attribute is followed by a space, so the tag ends as, for example, r:id="rId1"
			// />.
			builder.Append("/>");
			return builder;
		}

		#endregion Public Methods
	}
}
