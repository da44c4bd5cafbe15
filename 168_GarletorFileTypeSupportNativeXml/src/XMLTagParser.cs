/*
 * Walks a whole XML text held in one string, tag by tag, without building a tree. The text comes
 * either from a string or from a file read at construction, and one index into it marks the
 * current tag's "<". MoveToNextTag classifies each tag by its opening characters through
 * SetTagType, and GetEndOfTagIndex then finds where that kind of tag ends, which is where the
 * search for the next "<" starts. Text between tags is passed over, and TagContent and ElementName
 * are recomputed from the buffer on each read.
 */
using System;
using System.Text;
using System.IO;

namespace Garletor.FileTypeSupport.Native.Xml
{
	public class XmlTagParser
	{
		const char ClosingAngleBracket = '>';
		const char SingleQuote = '\'';
		const char DoubleQuote = '\"';

		const string CommentStart = "<!--";
		const string CommentEnd = "-->";
		const string CData = "<![CDATA[";
		const string Doctype = "<!DOCTYPE";
		const string XmlDeclarationStart = "<?xml ";
		const string ProcessingInstructionStart = "<?";

		/// <summary>
		/// The kind of tag at the current index. Unknown is set only at the start of SetTagType,
		/// which throws if it is still set at the end; EndOfFile is set by the walking methods once
		/// no further "&lt;" is found.
		/// </summary>
		public enum TagType
		{
            XmlDeclaration,
            StartElement,
            EmptyElement,
            EndElement,
            ProcessingInstruction,
			CData,
			Comment,
            DocType,
            EndOfFile,
            Unknown
		}
		
		/// <summary>
		/// Between calls this holds the index of the "&lt;" that opens the current tag, or -1 after
		/// a failed search; MoveToNextTag briefly moves it to the tag's closing "&gt;" before
		/// searching onward.
		/// </summary>
		int _currentDocumentIndex;

        /// <summary>
        /// False until the first MoveToNextTag call, which must find the first tag instead of
        /// stepping past a current one.
        /// </summary>
        private bool _initialized;
        private string _buffer = string.Empty;

        public XmlTagParser(string buffer)
		{
			_buffer = buffer;
		}

		public XmlTagParser(string fileName, Encoding encoding)
		{
            // Read all content from file
			ReadBuffer(fileName, encoding);
		}

        private void ReadBuffer(string fileName, Encoding encoding)
        {
            // The file is opened read-only while other readers may share it, and the whole content
            // is loaded at once, so every later search works on memory only.
            using (StreamReader reader = new StreamReader(File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read), encoding))
            {
                _buffer = reader.ReadToEnd();
            }
        }

        private void InitializeStartPosition()
        {
            // The first call lands on the first "<" in the buffer. If there is none, the index is
            // -1 and the walker reports end of file.
            _currentDocumentIndex = StringHelper.IndexOf(_buffer, "<");
            _initialized = true;
        }

        /// <summary>
        /// Declarations are skipped only when this is the first call; later calls move a single tag
        /// even when the flag is set. The loop also stops on EndOfFile, since that type is not
        /// XmlDeclaration.
        /// </summary>
        public void MoveToNextTag(bool skipDeclarations)
		{
            if (skipDeclarations && !_initialized)
            {
                do
                {
                    MoveToNextTag();
                } while (CurrentTagType == TagType.XmlDeclaration);
            }
			else
			{
                MoveToNextTag();
            }
        }

        /// <summary>
        /// Returns false exactly when CurrentTagType becomes EndOfFile, so callers can loop on the
        /// return value.
        /// </summary>
        public bool MoveToNextTag()
		{
            if (!_initialized)
            {
                InitializeStartPosition();
                if (_currentDocumentIndex == -1)
                {
                    // No tag in the buffer
                    CurrentTagType = TagType.EndOfFile;
                    return false;
                }
                SetTagType();
                // The first call returns true when the buffer holds a tag.
                return true;
            }
            else
            {
                // _currentDocumentIndex is on the current tag, find
                // the closing brace, and begin searching for the
                // next tag after that
                if (MoveToEndTag() && (_currentDocumentIndex + 1 >= _buffer.Length))
                {
                    // End of file
                    CurrentTagType = TagType.EndOfFile;
                    // Reached when the closing ">" of the current tag is the buffer's last
                    // character, for example a 10-character buffer whose current tag ends at index
                    // 9.
                    return false;
                }

                // Move the reader to the next content that starts with a '<'
                _currentDocumentIndex = StringHelper.IndexOf(_buffer, "<", _currentDocumentIndex + 1);

                // No other normal content tag is found in the rest of the file
                if (_currentDocumentIndex == -1)
                {
                    CurrentTagType = TagType.EndOfFile;
                    return false;
                }

                // When MoveToEndTag found no end, the index stayed on the current tag's "<", so
                // the search above began one character after it.
                SetTagType();
                return true;
            }
		}

		/// <summary>
		/// Steps forward only when the tag right after the current one is a CDATA section;
		/// otherwise nothing moves. The next tag is located by the first "&lt;" past the current
		/// tag's end and cut at the first "&gt;" after it, and only its prefix is compared with
		/// "&lt;![CDATA[". With the current tag "&lt;a&gt;" followed by "&lt;![CDATA[x]]&gt;", the
		/// walker moves onto the CDATA section. It returns early when the current tag has no end,
		/// when that end is the last character, or when no "&lt;" follows.
		/// </summary>
		public void MoveToNextCDataTag()
		{
            int closingTagIndex = GetEndOfTagIndex();

            if (closingTagIndex == -1) return;
            int indexOfClosingTagEqualsLength = closingTagIndex;
            if (indexOfClosingTagEqualsLength + 1 >= _buffer.Length) return;

            int nextTagPosition = StringHelper.IndexOf(_buffer, "<", indexOfClosingTagEqualsLength + 1);

            if (nextTagPosition == -1) return;

            int nextClosingTagPosition = StringHelper.IndexOf(_buffer, ">", nextTagPosition);
            string nextTag = _buffer.Substring(nextTagPosition, nextClosingTagPosition - nextTagPosition + 1);

            if (nextTag.StartsWith(CData))
                MoveToNextTag();
		}

        /// <summary>
        /// Repeats MoveToNextTag until it lands on a start or empty element, so comments,
        /// declarations, CDATA and end elements are passed over; it stops on EndOfFile when no
        /// element remains.
        /// </summary>
        public void MoveToNextElement()
        {
            do
            {
                MoveToNextTag();
            }
            while ((CurrentTagType != TagType.StartElement && CurrentTagType != TagType.EmptyElement &&
                CurrentTagType != TagType.EndOfFile));
        }

        /// <summary>
        /// On success the index points at the current tag's closing "&gt;" and true is returned; on
        /// failure the index is left on the tag's "&lt;".
        /// </summary>
        private bool MoveToEndTag()
        {
            // ClosingIndex is the position in the buffer that points to the
            // closing angle bracket for the current tag
            int closingIndex = GetEndOfTagIndex();

            // This should never happen, but it doesn't hurt
            if (closingIndex == -1) return false;

            _currentDocumentIndex = closingIndex;

            return true;
        }

        /// <summary>
        /// Returns the index of the "&gt;" that ends the current tag, choosing the search by
        /// CurrentTagType; it returns -1 when the index is negative, when no end is found, or for
        /// EndOfFile and Unknown, which no case handles.
        /// </summary>
        private int GetEndOfTagIndex()
		{
		    int closingIndex = -1;
			if (_currentDocumentIndex >= 0)
			{
			    switch (CurrentTagType)
				{
                    case TagType.StartElement:
                    case TagType.EmptyElement:
                    case TagType.EndElement:
                        {
                            // Element tags may hold quoted attribute values containing ">", so the
                            // quote-aware scan is used.
                            closingIndex = CalculateEndOfOpeningTag(_buffer, _currentDocumentIndex);
                            break;
                        }
                    case TagType.XmlDeclaration:
                    case TagType.ProcessingInstruction:
                        {
                            // Finds "?>" and steps one character onto its ">"; for "<?pi x?>" at
                            // index 0, "?>" is at 6 and the result is 7.
                            closingIndex = StringHelper.IndexOf(_buffer, "?" + ClosingAngleBracket, _currentDocumentIndex);
                            if (closingIndex == -1) break;
                            const string endDelimiters = "?";
                            closingIndex += endDelimiters.Length;

                            break;
                        }
                    case TagType.Comment:
                        {
                            // Starting after "<!--" keeps "<!-->" from matching its own dashes as
                            // the end.
                            int commentStartIndex = _currentDocumentIndex + CommentStart.Length;
                            closingIndex = StringHelper.IndexOf(_buffer, CommentEnd, commentStartIndex);
                            if (closingIndex == -1) break;

                            // Adds two so the result lands on the ">" of "-->".
                            closingIndex += CommentEnd.Length - 1;
                            break;
                        }
                    case TagType.CData:
                        {
                            const string cdataEndDelimeters = "]]";
                            string cdataEndTag = cdataEndDelimeters + ClosingAngleBracket;

                            closingIndex = StringHelper.IndexOf(_buffer, cdataEndTag, _currentDocumentIndex);
                            if (closingIndex == -1) break;

                            // "]]>" found at p yields p + 2, the index of its ">".
                            closingIndex += cdataEndDelimeters.Length;
                            break;
                        }
                    case TagType.DocType:
                        {
                            // Holds the position of the first ">" after the tag start.
                            int lastOpeningAngleBracket = StringHelper.IndexOf(_buffer, ClosingAngleBracket.ToString(), _currentDocumentIndex);
                            int indexOfInternalDtdSubset = StringHelper.IndexOf(_buffer, "[", _currentDocumentIndex);
                            int indexOfEndOfInternalDtdSubset = StringHelper.IndexOf(_buffer, "]" + ClosingAngleBracket, _currentDocumentIndex);

                            // An internal subset is assumed when "[" comes before the first ">"
                            // and before the first "]>", and "]>" lies past that first ">"; the
                            // tag then ends at the ">" of "]>". For "<!DOCTYPE r [<!ENTITY e
                            // 'v'>]>" the first ">" closes the entity declaration, so the end
                            // moves on to the final ">". Otherwise the first ">" is the end.
                            if (indexOfInternalDtdSubset != -1 && indexOfInternalDtdSubset < lastOpeningAngleBracket && indexOfInternalDtdSubset < indexOfEndOfInternalDtdSubset && indexOfEndOfInternalDtdSubset > lastOpeningAngleBracket)
                            {
                                closingIndex = StringHelper.IndexOf(_buffer, ClosingAngleBracket.ToString(), indexOfEndOfInternalDtdSubset);
                            }
                            else
                            {
                                closingIndex = lastOpeningAngleBracket;
                            }
                            break;
                        }
				}
				
			}
			return closingIndex;
		}

        /// <summary>
        /// <para>This function is to determine END OF TAG for opening tags ONLY. 
        /// Example if to hold good for:</para>
        /// 
        /// <para>&lt;element1 attr1='&lt;% foo %&gt;'/&gt;  // Must not close tag at first '&gt;' </para>
        /// <para>&lt;element1 attr1='value' &gt;              // Correctly terminate awhere the closing '&gt;' is</para>
        /// 
        /// </summary>
        internal static int CalculateEndOfOpeningTag(string buffer, int currentDocumentIndex)
        {
            // There might be '>' within attribute values. Those do NOT close the tag.
            // To ignore those, quoted attribute values are skipped
            int searchStart = currentDocumentIndex;
            // Each pass finds the next quote or ">" from searchStart; a quote makes the search
            // jump past its matching quote of the same kind, so a different quote inside is
            // ignored. For "<a b='x>y'>" the quote at 5 matches the one at 9, the search resumes
            // at 10, and 10 is returned.
            do
            {
                // Find an interesting character
                int next = buffer.IndexOfAny(new char[] { XmlTagParser.SingleQuote, XmlTagParser.DoubleQuote, XmlTagParser.ClosingAngleBracket }, searchStart);
                if (next == -1)
                {
                    // Is opening tag without closing '&gt;'  ??            
                    return -1;
                }

                if (buffer[next] == XmlTagParser.ClosingAngleBracket)
                {
                    return next;
                }

                // it's a quote character
                int closingQuote = buffer.IndexOf(buffer[next], next + 1);
                // An attribute quote with no closing partner gives -1, like a tag with no ">".
                if (closingQuote == -1)
                {
                    return -1;
                }
                // No need to search what we already being examined
                searchStart = closingQuote + 1;
            } while (searchStart < buffer.Length);

            // Reached when a closing quote is the buffer's last character, leaving no room for
            // ">".
            return -1;
        }

		/// <summary>
		/// The current tag's full text from "&lt;" through its closing "&gt;" inclusive, recomputed
		/// on each read through GetEndOfTagIndex.
		/// </summary>
		public string TagContent
		{
			get
			{
                int endOfTagIndex = GetEndOfTagIndex() - _currentDocumentIndex + 1;
                return _buffer.Substring(_currentDocumentIndex, endOfTagIndex);
			}
		}

        public TagType CurrentTagType { get; private set; }

        /// <summary>
        /// Derives the name from TagContent by its first and last characters: "&lt;/" marks an end
        /// element, a trailing "/&gt;" an empty one, and anything else is treated as a start
        /// element. The name ends at the first space, tab, carriage return or line feed, else at
        /// the "/" or "&gt;". For "&lt;/item&gt;" it spans index 2 up to "&gt;" at 6, giving
        /// "item"; "&lt;br/&gt;" gives "br" and "&lt;a b='1'&gt;" gives "a".
        /// </summary>
        public string ElementName
        {
            get
            {
                string element;
                if (TagContent.StartsWith("</"))
                {
                    // This is an End Element
                    int offset = StringHelper.IndexOf(TagContent, "/") + 1;
                    int length = StringHelper.IndexOf(TagContent, ">") - offset;

                    element = TagContent.Substring(offset, length);
                }
                else if (TagContent.EndsWith("/>"))
                {
                    // This is an Empty Element
                    int attributeBeginning = TagContent.IndexOfAny(new char[] { ' ', '\t', '\r', '\n' });
                    if (attributeBeginning > -1)
                    {
                        element = TagContent.Substring(1, attributeBeginning - 1);
                    }
                    else
                    {
                        int closingPosition = StringHelper.IndexOf(TagContent, "/");
                        element = TagContent.Substring(1, closingPosition - 1);
                    }
                }
                else
                {
                    // This is a Start Element
                    int attributeBeginning = TagContent.IndexOfAny(new char[] { ' ', '\t', '\r', '\n' });
                    if (attributeBeginning > -1)
                    {
                        element = TagContent.Substring(1, attributeBeginning - 1);
                    }
                    else
                    {
                        int closingPosition = StringHelper.IndexOf(TagContent, ">");
                        if (closingPosition > -1)
                        {
                            element = TagContent.Substring(1, closingPosition - 1);
                        }
                        else
                        {
                            // Reached only when TagContent holds neither whitespace nor ">".
                            element = string.Empty;
                        }
                    }
                }

                return element;
            }
        }

		private void SetTagType()
		{
		    // Unknown stays set until one of the prefix checks or the element checks below
		    // matches.
		    CurrentTagType = TagType.Unknown;

			if (TrySetCurrentTagType(CData, TagType.CData)) return;
            if (TrySetCurrentTagType(Doctype, TagType.DocType)) return;
            if (TrySetCurrentTagType(CommentStart, TagType.Comment)) return;
            // "<?xml " must be tested before "<?", which it also starts with, or declarations
            // would be classed as processing instructions; the trailing space keeps
            // "<?xml-stylesheet" a processing instruction.
            if (TrySetCurrentTagType(XmlDeclarationStart, TagType.XmlDeclaration)) return;
            if (TrySetCurrentTagType(ProcessingInstructionStart, TagType.ProcessingInstruction)) return;

			// The quote-aware scan gives the element's end; if no unquoted ">" follows, the
			// Substring call or the Unknown check throws.
			int nextGtIndex = GetNextGtIndex();
            string element = _buffer.Substring(_currentDocumentIndex, nextGtIndex - _currentDocumentIndex + 1);

            if (element.StartsWith("<"))
            {
                if (element.StartsWith("</"))
                {
                    CurrentTagType = TagType.EndElement;
                }
                else
                {
                    // A tag ending in "/>" is empty, so "<br/>" and "<br />" both become
                    // EmptyElement.
                    CurrentTagType = element.EndsWith("/>") ? TagType.EmptyElement : TagType.StartElement;
                }
            }

			if (CurrentTagType == TagType.Unknown) throw new Exception("Unknown Tag Type!");
		}

        /// <summary>
        /// Matches only when at least one character follows the prefix, because of the strict
        /// comparison; a 9-character buffer holding just "&lt;![CDATA[" at index 0 is not classed
        /// as CDATA.
        /// </summary>
        bool TrySetCurrentTagType(string xmlStartTag, TagType tagType)
        {
            if (_buffer.Length > (_currentDocumentIndex + xmlStartTag.Length) &&
                _buffer.Substring(_currentDocumentIndex, xmlStartTag.Length) == xmlStartTag)
            {
                CurrentTagType = tagType;
                return true;
            }

            return false;
        }

        private int GetNextGtIndex()
		{
            // Each flag toggles on its own quote character only while the other quote is closed,
            // so in <a t="it's"> the apostrophe does not count and the index of the final ">" is
            // returned.
            bool isSingleQuote = false;
            bool isDoubleQuote = false;

            for (int i = _currentDocumentIndex; i < _buffer.Length; i++)
            {
                if (!isDoubleQuote && _buffer[i] == SingleQuote) isSingleQuote = !isSingleQuote;
                if (!isSingleQuote && _buffer[i] == DoubleQuote) isDoubleQuote = !isDoubleQuote;

                if (!isDoubleQuote && !isSingleQuote && _buffer[i] == ClosingAngleBracket) return i;
            }
		    return -1;
		}
	}
}
