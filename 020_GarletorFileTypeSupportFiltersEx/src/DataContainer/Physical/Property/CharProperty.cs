/*
 * Represents one run of character text with its formatting and renders it as XML. GetXmlString
 * picks the layout: the object type "SHAPE" yields DrawingML a:r runs, one per script item with
 * its own formatting copy, and any other type yields a t element preceded by the formatting
 * markup. SetContext lets a loader attach a fresh CharFormatting before filling it.
 */
using Garletor.FileTypeSupport.Filters.Excel.Common;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Formatting;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;
using System.Collections;
using System.Collections.Specialized;
using Utility = Garletor.FileTypeSupport.Filters.Excel.Common.Utility;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Property
{
	public class CharProperty : BaseProperty
	{
		#region Public Properties

		private string _content;
		private CharFormatting _charFormatting;

		public CharFormatting CharFormatting
		{
			get
			{
				return _charFormatting;
			}
			set
			{
				_charFormatting = value;
			}
		}

		public string Content
		{
			get
			{
				return _content;
			}
			set
			{
				_content = value;
			}
		}
		#endregion Public Properties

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
			// Only the exact name "CharFormatting" swaps in a new CharFormatting, replacing any
			// earlier one, and makes it the context target; other names store the caller's value
			// unchanged in the inherited _contextObj.
			if (!string.IsNullOrEmpty(contextName) && contextName.Equals("CharFormatting"))
			{
				CharFormatting = new CharFormatting();
				value = CharFormatting;
			}
			_contextObj = value;
		}

		public override void SetContextList(string listName, ArrayList listValue)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override void SetContextTable(string listName, OrderedDictionary tblValue)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override object GetXmlString( string objType )
		{
			// The comparison is case sensitive, so "Shape" takes the non-shape path; a null
			// objType throws NullReferenceException.
			if ( !objType.Equals( "SHAPE" ) )
			{
				return GetXmlStringForNonAutoShapeObject( objType );
			}
			return GetXmlStringForAutoShapeObject( objType );
		}

		private string GetXmlStringForNonAutoShapeObject( string objType )
		{
			var stringBuilder = new System.Text.StringBuilder();
			if ( this.CharFormatting != null )
			{
				stringBuilder.Append( this.CharFormatting.GetXmlString( objType ) );
			}
			// Null or empty content still yields a self-closing t element after any formatting, so
			// the run is not dropped.
			if ( string.IsNullOrEmpty( this.Content ) )
			{
				stringBuilder.Append( "<t/>" );
				return stringBuilder.ToString();
			}
			var content = this.Content;
			content = Utility.ConvertHTMLEntityToXMLEntity( content );
			// A lone space is wrapped with xml:space="preserve"; the next check would give the
			// same output, since " ".Trim() has length 0 against 1.
			if ( content.Equals( " " ) )
			{
				stringBuilder.Append( "<t xml:space=\"preserve\">" );
				stringBuilder.Append( " " );
				stringBuilder.Append( "</t>" );
				return stringBuilder.ToString();
			}
			// Leading or trailing whitespace needs xml:space="preserve" for XML readers to keep
			// it; for " ab" the lengths are 3 and 2, so the preserve form is written.
			if ( content.Length != content.Trim().Length )
			{
				stringBuilder.Append( "<t xml:space=\"preserve\">" );
				stringBuilder.Append( content );
				stringBuilder.Append( "</t>" );
				return stringBuilder.ToString();
			}
			stringBuilder.Append( "<t>" );
			stringBuilder.Append( content );
			stringBuilder.Append( "</t>" );
			return stringBuilder.ToString();
		}

		private string GetXmlStringForAutoShapeObject( string objType )
		{
			var stringBuilder = new System.Text.StringBuilder();
			if ( string.IsNullOrEmpty( this.Content ) )
			{
				// Empty content still emits one run, with formatting if present and a self-closing
				// a:t.
				stringBuilder.Append( "<a:r>" );
				if ( this.CharFormatting != null )
				{
					stringBuilder.Append( this.CharFormatting.GetXmlString( objType ) );
				}
				stringBuilder.Append( "<a:t/>" );
				stringBuilder.Append( "</a:r>" );
				return stringBuilder.ToString();
			}
			// A single space skips script splitting and entity conversion and is written as one
			// run with the shared formatting.
			if ( this.Content.Equals( " " ) )
			{
				GetXmlStringForAutoShapeObject( objType, stringBuilder, this.CharFormatting, " " );
				return stringBuilder.ToString();
			}
			GetXmlStringForAutoShapeObject( objType, stringBuilder );
			return stringBuilder.ToString();
		}

		private void GetXmlStringForAutoShapeObject( string objType, System.Text.StringBuilder stringBuilder, CharFormatting formatting, string text )
		{
			stringBuilder.Append( "<a:r>" );
			if ( formatting != null )
			{
				stringBuilder.Append( formatting.GetXmlString( objType ) );
			}
			stringBuilder.Append( "<a:t >" );
			stringBuilder.Append( text );
			stringBuilder.Append( "</a:t>" );
			stringBuilder.Append( "</a:r>" );
		}

		private void GetXmlStringForAutoShapeObject( string objType, System.Text.StringBuilder stringBuilder )
		{
			// GetScriptsItems divides Content into TextAndState items, and each item is rendered
			// as a separate run in order.
			var scriptsItems = Utility.GetScriptsItems( Content, false );
			foreach ( TextAndState textAndState in scriptsItems )
			{
				GetXmlStringForAutoShapeObject( objType, textAndState, stringBuilder );
			}
		}

		private void GetXmlStringForAutoShapeObject( string objType, TextAndState textAndState, System.Text.StringBuilder stringBuilder )
		{
			CharFormatting charFormatting = null;
			if ( CharFormatting != null )
			{
				// Cloning keeps the language changes below from altering the shared CharFormatting
				// used by other items and later calls.
				charFormatting = CharFormatting.GetClone();
			}
			// An item with a language gets formatting created if none exists, then is flagged
			// complex script with that language; items without one keep the cloned formatting or
			// none.
			if (!string.IsNullOrEmpty(textAndState.Language) )
			{
				if (charFormatting == null)
				{
					charFormatting = new CharFormatting();
				}
				charFormatting.IsComplexScript = true;
				charFormatting.Language = textAndState.Language;
			}
			GetXmlStringForAutoShapeObject( objType, stringBuilder, charFormatting, Utility.ConvertHTMLEntityToXMLEntity( textAndState.GetText() ) );
		}

	}
}
