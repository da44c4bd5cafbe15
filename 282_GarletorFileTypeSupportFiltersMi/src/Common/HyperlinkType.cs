namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common
{
	/// <summary>
	/// This enum class defines the possible hyperlink types.
	/// </summary>
	public enum HyperlinkType
	{
		/// <summary>
		/// A hyperlink representing a mail hyperling with a subject.
		/// </summary>
		MailHyperlinkWithSubject,
		/// <summary>
		/// A hyperlink representing a mail hyperlink.
		/// </summary>
		MailHyperlink,
		/// <summary>
		/// A hyperlink representing the mail subject.
		/// </summary>
		MailSubject,
		/// <summary>
		/// A hyperlink representing a hyperlink pointed to a file.
		/// </summary>
		FileHyperlink,
		/// <summary>
		/// A hyperlink representing a hyperlink pointing to a remote resource.
		/// </summary>
		ExternalHyperlink,
		/// <summary>
		/// A hyperlink representing a hyperlink pointing to the internal document.
		/// </summary>
		InternalHyperlink,
		/// <summary>
		/// A hyperlink representing the hyperlink tool tip.
		/// </summary>
		TooltipAttribute,
		/// <summary>
		/// A hyperlink representing the bookmark.
		/// </summary>
		Bookmark,
		/// <summary>
		/// Not known hyperlink type.
		/// </summary>
		None
	}
}
