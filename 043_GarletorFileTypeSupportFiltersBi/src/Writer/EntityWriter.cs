/*
 * Writes MIF markup text to a TextWriter that the caller passes in and keeps. Collections open
 * with "<Name" and a line break, and close with ">" and an end-of-entity comment. Leaf tags are
 * written quoted in `…' or unquoted. Entities are written as their FullTag text.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer
{
	/// <summary>
	/// Its goal is to abstract from the MIF implementation of the entities, e.g., the current MifParagraphEntityWriter
	/// uses this class
	/// </summary>
	internal class EntityWriter
	{
		#region Constants
		private const string LineFeed = "\r\n";

		private const string CollectionStartTagFormat = "<{0}\r\n";
		private const string EndOfEntityCommentFormat = " # end of {0}\r\n";

		private const string QuotedLeafTagFollowedByNewLineFormat = "<{0} `{1}'>\r\n";
		private const string QuotedLeafTagFormat = "<{0} `{1}'>";
		private const string NonQuotedLeafTagFormat = "<{0} {1}>";
		#endregion

		private readonly TextWriter _textWriter;

		public EntityWriter(TextWriter textWriter)
		{
			_textWriter = textWriter;
		}

		#region LeafTags

		public void WriteCollectionStartTag(string name)
		{
			_textWriter.Write(CollectionStartTagFormat, name);
		}

		public void WriteCollectionEndTagWithComment(string entityName)
		{
			// For "Para" this writes "> # end of Para\r\n".
			_textWriter.Write(">" + EndOfEntityCommentFormat, entityName);
		}

		public void WriteComment(string entityName)
		{
			// Writes the same text as WriteEndOfEntityComment.
			_textWriter.Write(EndOfEntityCommentFormat, entityName);
		}

		public void WriteEndOfEntityComment(string entityName)
		{
			_textWriter.Write(EndOfEntityCommentFormat, entityName);
		}

		public void WriteStringTag(string value)
		{
			// Only this method escapes its value. WriteQuotedLeafTag and
			// WriteQuotedLeafTagFollowedByNewLine write their value unchanged, so their callers
			// must escape it first.
			var escapedValue = value.EscapeForMif(true);
			_textWriter.Write(QuotedLeafTagFollowedByNewLineFormat, "String", escapedValue);
		}

		public void WriteQuotedLeafTagFollowedByNewLine(string leafTagName, string value)
		{
			_textWriter.Write(QuotedLeafTagFollowedByNewLineFormat, leafTagName, value);
		}

		public void WriteLeafTag(string value)
		{
			// The argument becomes the tag name and the value is empty, so "Foo" produces "<Foo
			// >".
			_textWriter.Write(NonQuotedLeafTagFormat, value, string.Empty);
		}

		public void WriteQuotedLeafTag(string leafTagName, string value)
		{
			_textWriter.Write(QuotedLeafTagFormat, leafTagName, value);
		}

		public void WriteLeafTagFollowedByNewLine(string leafTagName, string value)
		{
			// WriteLine ends with the writer's NewLine string, which may differ from the "\r\n"
			// used by the other methods.
			_textWriter.WriteLine(NonQuotedLeafTagFormat, leafTagName, value);
		}

		public string BuildLeafTag(string leafTagName, string value)
		{
			// Returns the tag text without writing it, formatted with the invariant culture.
			return string.Format(CultureInfo.InvariantCulture, NonQuotedLeafTagFormat, leafTagName, value);
		}
		#endregion

		public void WriteLineFeed()
		{
			_textWriter.Write(LineFeed);
		}

		public void WriteEntityFollowedByNewLine(MifEntity entity)
		{
			_textWriter.WriteLine(entity.FullTag);
		}

		public void WriteEntity(MifEntity entity)
		{
			_textWriter.Write(entity.FullTag);
		}

		public void WriteEntities(IEnumerable<MifEntity> entities)
		{
			// A null collection writes nothing. Otherwise, entities are written back to back with
			// no separator.
			if (entities == null)
			{
				return;
			}

			foreach (var entity in entities)
			{
				WriteEntity(entity);
			}
		}

		public void WriteEntitiesFollowedByNewLine(IEnumerable<MifEntity> entities)
		{
			WriteEntities(entities);
			// The line feed is written even when entities is null or empty.
			WriteLineFeed();
		}
	}
}
