using System;

namespace Garletor.FileTypeSupport.Filters.Html.HtmlParserImpl
{
	/// <summary>
	/// The exception that is thrown if the document being processed is seen as corrupt.
	/// </summary>
	internal class InvalidHtmlException : Exception
	{
		#region Constructors
		/// <summary>
		/// Constructs a new instance of the HtmlParserImpl.InvalidHtmlException class.
		/// </summary>
		public InvalidHtmlException()
		{
		}

		#endregion
	}

	/// <summary>
	/// Holds a line and column position in the document. Both properties are plain settable
	/// integers that stay zero until assigned, and this class does not check that either value is
	/// in range.
	/// </summary>
	internal class Location
	{
		#region Public properties
		/// <summary>
		/// Gets or sets the line number in the document to which the location refers.
		/// </summary>
		public int LineNumber { get; set; }

		/// <summary>
		/// Gets or sets the column number in the document to which the location refers.
		/// </summary>
		public int ColumnNumber { get; set; }

		#endregion

		#region Constructors
		/// <summary>
		/// Constructs a new instance of the HtmlParserImpl.Location class.
		/// </summary>
		public Location()
		{
		}

		#endregion
	}
}
