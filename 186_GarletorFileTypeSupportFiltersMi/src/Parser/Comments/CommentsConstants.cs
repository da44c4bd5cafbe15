/*
 * Collects the element names, attribute names, relationship types, XML fragments and numbers
 * shared by the code that reads and writes PowerPoint comments and comment authors. Relationship
 * types come in transitional and strict pairs, exposed as collections so that a lookup can match
 * either form. The format strings are composite-format templates for writing cm and cmAuthor
 * elements, and the start and end tags supply the enclosing list elements.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments
{
	internal static class CommentsConstants
	{
		private const string CommentRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/comments";
		private const string CommentsRelationshipTypeStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/comments";

		private const string CommentAuthorRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/commentAuthors";
		private const string CommentAuthorRelationshipTypeStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/commentAuthors";

		/// <summary>
		/// The transitional form comes first, then the strict one; ProcessCommentListRoute passes
		/// this collection as an array to GetRelationship.
		/// </summary>
		public static readonly IReadOnlyCollection<string> CommentsRelationshipTypes = new[] { CommentRelationshipType, CommentsRelationshipTypeStrict };
		public static readonly IReadOnlyCollection<string> CommentAuthorRelationshipTypes = new[] { CommentAuthorRelationshipType, CommentAuthorRelationshipTypeStrict };


		/// <summary>
		/// These are the context metadata keys that CommentParagraphUnitService sets on
		/// translatable comment paragraph units.
		/// </summary>
		public const string CommentIdMetaKey = "CommentId";
		public const string CommentAuthorIdMetaKey = "CommentAuthorId";
		public const string CommentListTag = "cmLst";
		public const string CommentTag = "cm";
		public const string CommentTextTag = "text";
		public const string CommentAuthorIdAttribute = "authorId";
		public const string CommentDateAttribute = "dt";
		public const string CommentIdxAttribute = "idx";
		public const string ThreadingInfoTag = "threadingInfo";

		public const string CommentAuthorListTag = "cmAuthorLst";
		public const string CommentAuthorTag = "cmAuthor";
		public const string AuthorIdAttribute = "id";
		public const string CommentAuthorNameAttribute = "name";
		public const string CommentAuthorLastIndexAttribute = "lastIdx";
		public const string CommentAuthorInitialsAttribute = "initials";
		public const string CommentAuthorClrIndexAttribute = "clrIdx";

		public const string TimeZoneBiasAttribute = "timeZoneBias";

		/// <summary>
		/// The placeholders are {0} id, {1} name, {2} initials, {3} lastIdx and {4} clrIdx. {1}
		/// appears a second time as the presence userId, so the name fills both attributes. Doubled
		/// braces come out as single literal braces after formatting, so the ext uri is not a
		/// placeholder.
		/// </summary>
		public const string CommentAuthorTagsFormat =
		"<p:cmAuthor id=\"{0}\" name=\"{1}\" initials=\"{2}\" lastIdx=\"{3}\" clrIdx=\"{4}\">" +
		"<p:extLst>" +
		"<p:ext uri=\"{{19B8F6BF-5375-455C-9EA6-DF929625EA0E}}\">" +
		"<p15:presenceInfo xmlns:p15=\"http://schemas.microsoft.com/office/powerpoint/2012/main\" userId=\"{1}\" providerId=\"None\"/>" +
		"</p:ext>" +
		"</p:extLst>" +
		"</p:cmAuthor>";

		public const string CommentAuthorsRelIdValue = "commentAuthors";
		public const string CommentAuthorsFileName = "commentAuthors.xml";
		public const string CommentAuthorsListStartTag = "<p:cmAuthorLst xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\">";
		public const string CommentAuthorsListEndTag = "</p:cmAuthorLst>";

		/// <summary>
		/// These repeat only the transitional URIs, unlike the collections above, which also hold
		/// the strict forms.
		/// </summary>
		public const string CommentAuthorsRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/commentAuthors";
		public const string CommentsRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/comments";

		/// <summary>
		/// The file-level start equals the slide start plus two increments: 202 + 2 × 96 = 394.
		/// </summary>
		public const int CommentXStartingPosition = 10;
		public const int CommentYStartingPosition = 202;
		public const int FileLevelCommentYStartingPosition = 394;
		public const int CommentPositionIncrement = 96;

		#region Output Comments
		/// <summary>
		/// The placeholders are {0} authorId, {1} dt, {2} idx, {3} and {4} the pos x and y, and {5}
		/// the text. timeZoneBias is written as a fixed 0, so when ThreadingInfoRoute reads it
		/// back, CommentParagraphUnitService treats the date as UTC.
		/// </summary>
		public const string CommentTagsFormat =
			"<p:cm authorId=\"{0}\" dt=\"{1}\" idx=\"{2}\">" +
				"<p:pos x=\"{3}\" y=\"{4}\"/>" +
				"<p:text>{5}</p:text>" +
				"<p:extLst>" +
					"<p:ext uri=\"{{C676402C-5697-4E1C-873F-D02D1690AC5C}}\">" +
						"<p15:threadingInfo xmlns:p15=\"http://schemas.microsoft.com/office/powerpoint/2012/main\" timeZoneBias=\"0\"/>" +
					"</p:ext>" +
				"</p:extLst>" +
			"</p:cm>";

		public const string SlideCommentsRelIdFormat = "comment{0}";

		/// <summary>
		/// {0} is the same number in both formats; the target form starts with ../ so that it
		/// resolves from a part in a sibling folder.
		/// </summary>
		public const string CommentsFilePathFormat = "comments/comment{0}.xml";
		public const string CommentsTargetAttributeValueFormat = "../comments/comment{0}.xml";

		public const string CommentsListStartTag = "<p:cmLst xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\">";
		public const string CommentsListEndTag = "</p:cmLst>";
		#endregion
	}
}
