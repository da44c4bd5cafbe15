/*
 * Holds the names, namespaces and markup templates used to read and write modern comment parts and
 * their author lists. Reading uses the tag and attribute names. Writing builds XML by formatting
 * the templates and wrapping the results in the matching start and end tags.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
	internal static class ModernCommentsConstants
    {
		public const string CommentsRelationshipType = "http://schemas.microsoft.com/office/2018/10/relationships/comments";
		public const string CommentAuthorRelationshipType = "http://schemas.microsoft.com/office/2018/10/relationships/authors";
		public const string CommentIdMetaKey = "CommentId";
		public const string CommentAuthorIdMetaKey = "CommentAuthorId";
		public const string CommentListTag = "cmLst";
		public const string CommentTag = "cm";

		public const string TextBodyTag = "txBody";
		public const string ParagraphTag = "p";
		public const string TextRunTag = "r";
		public const string TextRunPropertiesTag = "rPr";
		public const string TextTag = "t";
		public const string ReplyListTag = "replyLst";
		public const string ReplyTag = "reply";

		public const string UriAttributeName = "uri";
		public const string CommentAuthorIdAttribute = "authorId";
		public const string CommentDateAttribute = "created";
		public const string CommentAuthorListTag = "authorLst";
		public const string CommentAuthorTag = "author";
		public const string IdAttribute = "id";
		public const string CommentAuthorNameAttribute = "name";

		public const string MentionsPlacehoder = "MentionsPlacehoder";
		public const string CommentAuthorInitialsAttribute = "initials";

		/// <summary>
		/// Placeholders are {0} for id, {1} for name, which is also written as userId, and {2} for
		/// initials. Values are inserted as they are, so they must already be XML-escaped.
		/// </summary>
		public const string CommentAuthorTagsFormat = "<p188:author id=\"{0}\" name=\"{1}\" initials=\"{2}\" userId=\"{1}\" providerId=\"None\"/>";
		public const string CommentAuthorsListStartTag = "<p188:authorLst xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" xmlns:p188=\"http://schemas.microsoft.com/office/powerpoint/2018/8/main\">";
		public const string CommentAuthorsListEndTag = "</p188:authorLst>";

		/// <summary>
		/// Placeholders are {0} comment id, {1} author id, {2} created date, {3} and {4} the
		/// slide's cId and sldId, {5} language and {6} comment text. The text must already be
		/// escaped for XML.
		/// </summary>
		public const string SlideLevelCommentTagsFormat = "<p188:cm id=\"{0}\" authorId=\"{1}\" created=\"{2}\" ><pc:sldMkLst xmlns:pc=\"http://schemas.microsoft.com/office/powerpoint/2013/main/command\"><pc:docMk/><pc:sldMk cId=\"{3}\" sldId=\"{4}\"/></pc:sldMkLst><p188:txBody><a:bodyPr/><a:lstStyle/><a:p><a:r><a:rPr lang =\"{5}\" /><a:t>{6}</a:t></a:r></a:p></p188:txBody></p188:cm>";
		public const string SlideCommentsRelIdFormat = "comment{0}";
		public const string SlideCommentsFilePathFormat = "comments/modernComment_{0}.xml";
		/// <summary>
		/// The file path is relative to the ppt folder and the target to a slide's folder. With {0}
		/// = 3 they give comments/modernComment_3.xml and ../comments/modernComment_3.xml, which
		/// name the same part.
		/// </summary>
		public const string SlideCommentsTargetAttributeValueFormat = @"../comments/modernComment_{0}.xml";
		public const string CommentsListStartTag = "<p188:cmLst xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" xmlns:p188=\"http://schemas.microsoft.com/office/powerpoint/2018/8/main\">";
		public const string CommentsListEndTag = "</p188:cmLst>";

		public const string CommentRelTag = "commentRel";
		public const string CommentRelNamespace = "http://schemas.microsoft.com/office/powerpoint/2018/8/main";
		/// <summary>
		/// Written as the uri attribute of the extension that holds the commentRel element in the
		/// namespace above.
		/// </summary>
		public const string CommentRelExtListUriAttribute = "{6950BFC3-D8DA-4A85-94F7-54DA5524770B}";

		public const string PresentationNamespace = "http://schemas.openxmlformats.org/presentationml/2006/main";
		public const string RelationshipNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
    }
}
