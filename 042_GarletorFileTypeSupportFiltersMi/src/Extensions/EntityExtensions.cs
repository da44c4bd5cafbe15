using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions
{
    /// <summary>
    /// What a WordprocessingML entity is: field characters and simple fields, runs, paragraphs and
    /// their properties, tables, revisions and the special characters of a run.
    /// </summary>
    internal static class EntityExtensions
    {
        private const string FieldCharacter = "w:fldChar";
        private const string FieldCharacterType = "w:fldCharType";
        private const string SimpleField = "w:fldSimple";
        private const string Run = "w:r";
        private const string Paragraph = "w:p";
        private const string ParagraphProperties = "w:pPr";
        private const string ParagraphPropertiesChange = "w:pPrChange";
        private const string Table = "w:tbl";
        private const string SymbolExtensionPrefix = "w16se";

        private static readonly string[] InstructionTextNames = { "w:instrText", "w:delInstrText" };
        private static readonly string[] DeletedContentNames = { "w:del", "w:moveFrom" };
        private static readonly string[] TableNames = { Table, "w:tblPr", "w:tblGrid", "w:gridCol", "w:tr", "w:trPr", "w:tc", "w:tcPr", "w:tblPrEx" };

        /// <summary>
        /// "begin", "separate" or "end" for a field character; null for any other entity.
        /// </summary>
        public static string GetFieldCharacterType(this Entity entity)
        {
            return entity != null && entity.Name == FieldCharacter ? entity.GetAttributeValue(FieldCharacterType) : null;
        }

        public static bool IsComplexField(this Entity entity)
        {
            return entity != null && entity.Name == FieldCharacter;
        }

        public static bool IsComplexFieldStart(this Entity entity)
        {
            return entity.GetFieldCharacterType() == "begin";
        }

        public static bool IsComplexFieldSeparate(this Entity entity)
        {
            return entity.GetFieldCharacterType() == "separate";
        }

        public static bool IsComplexFieldEnd(this Entity entity)
        {
            return entity.GetFieldCharacterType() == "end";
        }

        /// <summary>
        /// The instruction text of a complex field, also when it was deleted in a revision.
        /// </summary>
        public static bool IsComplexFieldInstruction(this Entity entity)
        {
            return entity != null && InstructionTextNames.Contains(entity.Name);
        }

        public static bool IsSimpleField(this Entity entity)
        {
            return entity != null && entity.Name == SimpleField;
        }

        public static bool IsStartOfSimpleField(this Entity entity)
        {
            return entity.IsSimpleField() && entity.IsStartTag();
        }

        public static bool IsSimpleFieldStart(this Entity entity)
        {
            return entity.IsStartOrEmptyTagSimpleField();
        }

        public static bool IsEndOfSimpleField(this Entity entity)
        {
            return entity.IsSimpleField() && entity.IsEndTag();
        }

        public static bool IsEmptyOfSimpleField(this Entity entity)
        {
            return entity.IsSimpleField() && entity.IsEmptyTag();
        }

        public static bool IsStartOrEmptyTagSimpleField(this Entity entity)
        {
            return entity.IsSimpleField() && entity.IsStartOrEmptyTag();
        }

        public static bool IsEndOrEmptyTagSimpleField(this Entity entity)
        {
            return entity.IsSimpleField() && entity.IsEndOrEmptyTag();
        }

        public static bool IsStartOfRunTag(this Entity entity)
        {
            return entity != null && entity.Name == Run && entity.IsStartTag();
        }

        public static bool IsEndOfRunTag(this Entity entity)
        {
            return entity != null && entity.Name == Run && entity.IsEndTag();
        }

        public static bool IsStartOfParagraphTag(this Entity entity)
        {
            return entity != null && entity.Name == Paragraph && entity.IsStartTag();
        }

        public static bool IsEndOfParagraphTag(this Entity entity)
        {
            return entity != null && entity.Name == Paragraph && entity.IsEndTag();
        }

        public static bool IsStartOfParagraphPropertiesTag(this Entity entity)
        {
            return entity != null && entity.Name == ParagraphProperties && entity.IsStartOrEmptyTag();
        }

        public static bool IsEndOfParagraphPropertiesTag(this Entity entity)
        {
            return entity != null && entity.Name == ParagraphProperties && entity.IsEndOrEmptyTag();
        }

        public static bool IsEndOfPPrChangeTag(this Entity entity)
        {
            return entity != null && entity.Name == ParagraphPropertiesChange && entity.IsEndOrEmptyTag();
        }

        public static bool IsStartOfTableTag(this Entity entity)
        {
            return entity != null && entity.Name == Table && entity.IsStartTag();
        }

        public static bool IsEndOfTableTag(this Entity entity)
        {
            return entity != null && entity.Name == Table && entity.IsEndTag();
        }

        /// <summary>
        /// The table itself and the elements of its structure (grid, rows, cells and their
        /// properties), not the content of its cells.
        /// </summary>
        public static bool IsTableTag(this Entity entity)
        {
            return entity != null && TableNames.Contains(entity.Name);
        }

        /// <summary>
        /// Content removed in a revision: deleted or moved away.
        /// </summary>
        public static bool IsDeletedContent(this Entity entity)
        {
            return entity != null && DeletedContentNames.Contains(entity.Name);
        }

        public static bool IsNonBreakingHyphen(this Entity entity)
        {
            return entity != null && entity.Name == "w:noBreakHyphen";
        }

        public static bool IsTab(this Entity entity)
        {
            return entity != null && entity.Name == "w:tab";
        }

        public static bool IsSelfClosedTag(this Entity entity)
        {
            return entity != null && entity.IsEmptyTag();
        }

        /// <summary>
        /// An alternate content choice that requires the symbol extension (a character given by
        /// its code point and font, such as an emoji).
        /// </summary>
        public static bool HasReferenceToSymbolExtensionPrefix(this Entity entity)
        {
            var requires = entity?.GetAttributeValue("Requires");
            return requires != null && requires.Split(' ').Contains(SymbolExtensionPrefix);
        }

        /// <summary>
        /// The markup of the entity as it was read.
        /// </summary>
        public static string ToTagContent(this Entity entity)
        {
            return entity.ToString();
        }

        /// <summary>
        /// The entity read before the last one; null when fewer than two were read.
        /// </summary>
        public static Entity LastButOne(this IList<Entity> entities)
        {
            return entities.Count < 2 ? null : entities[entities.Count - 2];
        }

        /// <summary>
        /// The entities from the given one on; all of them when it is not in the list.
        /// </summary>
        public static List<Entity> SkipBeforeElement(this IList<Entity> entities, Entity element)
        {
            var index = element == null ? -1 : entities.IndexOf(element);
            return entities.Skip(index < 0 ? 0 : index).ToList();
        }
    }
}
