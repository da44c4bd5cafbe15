using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common
{
	/// <summary>
	/// Contains data about style
	/// </summary>
	class StyleContent
	{
		/// <summary>
		/// Style Id
		/// </summary>
		public string StyleId { get; set; }

		/// <summary>
		/// Style Name
		/// </summary>
		public string StyleName { get; set; }

		/// <summary>
		/// Style type  - paragraph, character, table, numbering, other etc
		/// </summary>
		public StyleType Type { get; set; }

		/// <summary>
		/// Is default style
		/// </summary>
		public bool IsDefault { get; set; }

		/// <summary>
		/// Represents style formatting
		/// </summary>
		public IFormattingGroup Formatting { get; set; }

		/// <summary>
		/// Origin value of the hidden element
		/// </summary>
		public bool HiddenElementIsTrue { get; set; }

		/// <summary>
		/// Does the hidden element exist
		/// </summary>
		public bool HiddenElementExists { get; set; }

		/// <summary>
		/// Origin value of the nts element
		/// </summary>
		public bool NtsElementIsTrue { get; set; }

		/// <summary>
		/// Does the nts element exist
		/// </summary>
		public bool NtsElementExists { get; set; }

		/// <summary>
		/// Indicates is list item
		/// </summary>
		public bool IsListItem { get; set; }

		/// <summary>
		/// Num Id
		/// </summary>
		public string NumId { get; set; }

		/// <summary>
		/// Indentation Level
		/// </summary>
		public string IndentationLevel { get; set; }

		/// <summary>
		/// .ctor - default constructor 
		/// </summary>
		public StyleContent()
		{
			// The level defaults to "0" and the name to empty, so neither is null until it is set.
			IndentationLevel = "0";
			StyleName = string.Empty;
		}

		/// <summary>
		/// Inherit Style from Parent style. Method takes account of the style hierarchy
		/// </summary>
		/// <param name="parentStyle"></param>
		public void InheritFromParentStyle(StyleContent parentStyle)
		{
			// Parent formatting fills only what this style lacks. Both Formatting values must be
			// non-null, otherwise this throws.
			Formatting.UnderrideWith(parentStyle.Formatting);
		}
	}
}
