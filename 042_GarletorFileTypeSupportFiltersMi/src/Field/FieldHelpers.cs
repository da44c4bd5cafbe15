/*
 * Stateless checks that classify tags, paragraph units and field names for Word fields. Tag checks
 * read the "TagType" metadata, and paragraph checks read the default context metadata. Field-name
 * checks compare case-insensitively, so "hyperlink" and "HYPERLINK" both match.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field
{
    internal static class FieldHelpers
    {
        public static bool IsFieldTag(IAbstractTag tag)
        {
            return tag != null && tag.TagProperties.GetMetaData("TagType") == "Field";
        }

        public static bool IsFieldTag(IAbstractMarkupData tag)
        {
            // The "is" test is false for null and for markup that is not a tag, so metadata is
            // only read from real tags.
            return (tag is IAbstractTag) && (tag as IAbstractTag).TagProperties.GetMetaData("TagType") == "Field";
        }

        public static bool IsHyperlink(string fieldName)
        {
            return string.Equals(fieldName, "HYPERLINK", StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsAskField(string fieldName)
        {
            return string.Equals(fieldName, "ASK", StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsTableField(string fieldName)
        {
            return string.Equals(fieldName, "TOC", StringComparison.OrdinalIgnoreCase)
                   || string.Equals(fieldName, "TOA", StringComparison.OrdinalIgnoreCase);
        }

        public static bool HasBlockContentControl(IParagraphUnit paragraphUnit)
        {
            // Both metadata keys must be present, so a unit marked only as an sdt block does not
            // qualify.
            return paragraphUnit.DefaultContextContainsMetadata("IsInsideFieldSdtBlock")
                   &&
                   paragraphUnit.DefaultContextContainsMetadata("IsSdtBlock");
        }

        public static bool IsFieldParagraphUnit(IParagraphUnit paragraphUnit)
        {
            return paragraphUnit.DefaultContextContainsMetadata("FieldParagraph");
        }

        public static string GetSimpleFieldInstructionText(Entity entity)
        {
            // A null entity gives an empty string instead of throwing.
            if (entity == null)
            {
                return string.Empty;
            }

            return entity.GetAttributeValueOrEmpty("w:instr");
        }

        public static bool IsUserInformationField(string fieldName)
        {
            // The name is upper-cased before the lookup, so unlike the string.Equals checks, which
            // return false for null, this one needs a non-null fieldName.
            return FieldConstants.FieldsWithTextExtractedFromTextEntity.Contains(fieldName.ToUpper());
        }

        public static bool IsSetField(string fieldName)
        {
            return string.Equals(fieldName, "SET", StringComparison.OrdinalIgnoreCase);
        }
    }
}
