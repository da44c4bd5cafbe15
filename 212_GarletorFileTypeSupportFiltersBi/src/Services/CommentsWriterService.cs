/*
 * Appends comment text to the shared string that a worksheet cell shows. When the cell holds a
 * number or an inline string, that content is first moved into a new shared string item.
 * AddContentInSharedStringTable picks the path from the cell's current value and type. Each path
 * puts a line break after the existing text and then adds the new text as a separate run. New
 * items go at the end of the table, and SetCellValueAndDataType points the cell at the last index,
 * so it must run after the append; existing shared strings are edited in place and keep their
 * index.
 */
using System.Globalization;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services
{
    public class CommentsWriterService
    {
        public void AddContentInSharedStringTable(SharedStringTable sharedStringTableItem, Cell commentCell, string newCommentsAdded)
        {
            // A non-numeric value that is not a shared string index fails both tests below and
            // leaves the cell unchanged. A cell with neither a value nor an inline string gets a
            // fresh item holding only the new comment.
            if(commentCell.CellValue != null)
            {
                string contentCell = commentCell.CellValue.InnerText;

                if(IsSharedString(commentCell, contentCell))
                {
                    UpdateExistingSharedString(newCommentsAdded, sharedStringTableItem, contentCell);
                }
                else if(CellProcessingHelpers.IsNumberContent(contentCell))
                {
                    MoveNumberToSharedString(commentCell, newCommentsAdded, contentCell, sharedStringTableItem);
                }
            }
            else if (commentCell.InlineString != null) 
            {
                MoveInlineStringToSharedString(commentCell, newCommentsAdded, sharedStringTableItem);
            }
            else
            {
                AddNewSharedString(commentCell, newCommentsAdded, sharedStringTableItem);
            }
        }

        private void AddNewSharedString(Cell commentCell, string newCommentsAdded, SharedStringTable sharedStringTable)
        {
            sharedStringTable.AppendChild(CreateSharedString(newCommentsAdded));
            SetCellValueAndDataType(sharedStringTable, commentCell);
        }

        private void UpdateExistingSharedString(string newCommentsAdded, SharedStringTable sharedStringTable, string contentCell)
        {
            // The cell value is the zero-based position of the item among the table's children, so
            // "2" selects the third item.
            var currentCommentSharedString = sharedStringTable
                .ToList()[int.Parse(contentCell, CultureInfo.InvariantCulture)];
            AddLineFeedAfterExistingComments(currentCommentSharedString);
            currentCommentSharedString.AppendChild(CreateRun(newCommentsAdded));
        }

        private bool IsSharedString(Cell commentCell, string contentCell)
        {
            // The numeric test comes first because an index must parse as a number. The explicit
            // type check is what tells an index apart from an ordinary numeric value.
            return CellProcessingHelpers.IsNumberContent(contentCell) && commentCell.DataType != null
                && commentCell.DataType == CellValues.SharedString;
        }

        private void MoveNumberToSharedString(Cell commentCell, string newCommentsAdded, string contentCell, SharedStringTable sharedStringTable)
        {
            // The number becomes plain text at the start of the new item, so the item's last child
            // is a Text and the line break is added there.
            var currentCommentSharedString = ConvertNumberToSharedString(contentCell);
            AddLineFeedAfterExistingComments(currentCommentSharedString);
            currentCommentSharedString.AppendChild(CreateRun(newCommentsAdded));
            sharedStringTable.AppendChild(currentCommentSharedString);
            SetCellValueAndDataType(sharedStringTable, commentCell);
        }

        private void MoveInlineStringToSharedString(Cell commentCell, string newCommentsAdded, SharedStringTable sharedStringTable)
        {
            var currentCommentSharedString = ConvertInlineToSharedString(commentCell);
            AddLineFeedAfterExistingComments(currentCommentSharedString);
            currentCommentSharedString.AppendChild(CreateRun(newCommentsAdded));
            sharedStringTable.AppendChild(currentCommentSharedString);
            SetCellValueAndDataType(sharedStringTable, commentCell);
        }

        private SharedStringItem ConvertNumberToSharedString(string cellContent)
        {
            return new SharedStringItem(new Text(cellContent));
        }
               
        private SharedStringItem ConvertInlineToSharedString(Cell commentCell)
        {
            // Inline string XML carries the spreadsheet namespace declaration. Stripping it lets
            // the same markup be reused as the inner content of the shared string item.
            var replacedHeaderAttributeInSharedString = GetReplacedHeaderAttribute(commentCell.InlineString.InnerXml);

            var sharedString = new SharedStringItem();
            sharedString.InnerXml = replacedHeaderAttributeInSharedString;
            // Clearing the inline string leaves the cell with only the shared string reference
            // that is set afterwards.
            commentCell.InlineString = null;
            return sharedString;
        }      

        public void AddLineFeedAfterExistingComments(OpenXmlElement currentSharedString)
        {
            // Only a trailing Run or Text is handled; any other last child, or no child at all,
            // leaves the item as it is.
            var existingChild = currentSharedString.LastChild;
            switch (existingChild)
            {
                case Run _:
                    AddLinBreakForRunTag(currentSharedString, existingChild);
                    break;
                case Text _:
                    AddLineBreakForTextTag(currentSharedString, existingChild);
                    break;
            }
        }

        private static void AddLineBreakForTextTag(OpenXmlElement currentSharedString, OpenXmlElement item)
        {
            var translatedText = item.InnerText;
            translatedText += NeedsLineBreak(translatedText) ? " \r\n" : string.Empty;
            translatedText = ReplaceLineFeedWithCRLF(translatedText);
            // The old Text is replaced rather than edited, so that the new one carries Space =
            // Preserve and keeps its trailing space and line break.
            currentSharedString.LastChild.Remove();
            currentSharedString.AppendChild(new Text(translatedText) { Space = SpaceProcessingModeValues.Preserve });
        }

        private static void AddLinBreakForRunTag(OpenXmlElement currentSharedString, OpenXmlElement item)
        {
            // Inside a run the text sits in the run's last child, so that child is the one
            // replaced.
            var translatedText = item.LastChild.InnerText;
            translatedText += NeedsLineBreak(translatedText) ? " \r\n" : string.Empty;
            translatedText = ReplaceLineFeedWithCRLF(translatedText);
            currentSharedString.LastChild.LastChild.Remove();
            currentSharedString.LastChild.AppendChild(new Text(translatedText) { Space = SpaceProcessingModeValues.Preserve });
        }

        private static bool NeedsLineBreak(string translatedText)
        {
            // A break is added only when the text has none yet: "note" becomes "note \r\n", while
            // text that already holds a newline gets no extra break.
            return !translatedText.Contains(" \r\n") && !translatedText.Contains('\n'.ToString());

        }

        public void SetCellValueAndDataType(SharedStringTable sharedStringTable, Cell commentCell)
        {
            commentCell.DataType = CellValues.SharedString;
            // The index is the position of the last child, so a table holding 4 items after the
            // append gives "3".
            commentCell.CellValue = new CellValue(
                (sharedStringTable.ChildElements.Count - 1)
                .ToString(CultureInfo.InvariantCulture));
        }

        private static string ReplaceLineFeedWithCRLF(string translatedText)
        {
            // Normalises line endings to " \r\n". Existing " \r\n" is first collapsed to '\n' so
            // it is not doubled, then a lone '\r' becomes '\n', then every '\n' expands, so "a\nb"
            // becomes "a \r\nb".
            return translatedText.Replace(" \r\n", '\n'.ToString()).Replace('\r', '\n').Replace('\n'.ToString(), " \r\n");
        }

        public string GetReplacedHeaderAttribute(string stringToReplace)
        {
            return stringToReplace.Replace(@" xmlns:x=""http://schemas.openxmlformats.org/spreadsheetml/2006/main""", string.Empty);
        }

        public Run CreateRun(string stringContent)
        {
            // Space = Preserve keeps the comment text's leading and trailing whitespace in the
            // saved XML.
            return new Run
            {
                Text = new Text(stringContent)
                {
                    Space = SpaceProcessingModeValues.Preserve
                }
            };
        }

        public SharedStringItem CreateSharedString(string stringContent)
        {
            // The text is wrapped in a run, which gives the item the Run shape that
            // AddLineFeedAfterExistingComments handles on later additions.
            return new SharedStringItem(new Run(new Text(stringContent) { Space = SpaceProcessingModeValues.Preserve }));
        }
    }
}
