/*
 * Collects paragraph units that are produced inside fields into a TableParserContext, tagging some
 * of them before they are stored. A unit that already carries IsSdtBlock metadata, and is not
 * marked as a deleted content control paragraph, gets two further metadata keys set to "True".
 * Every unit is then added to the context's list, which ParagraphUnits exposes.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.ContentHandlers
{
    /// <summary>
    ///     Pipeline for paragraphUnits, created inside fields.
    /// </summary>
    internal class FieldBilingualContentHandler : BilingualContentHandler
    {
        private readonly TableParserContext _tableContext;

        public FieldBilingualContentHandler(TableParserContext tableContext)
        {
            _tableContext = tableContext;
        }

        public override List<IParagraphUnit> ParagraphUnits { get { return _tableContext.ParagraphUnits; } }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Tagging runs before the unit is added, so the stored unit already carries the new
            // flags.
            SetBlockContentControlsMetadata(paragraphUnit);
            _tableContext.AddParagraphUnit(paragraphUnit);
        }

        private void SetBlockContentControlsMetadata(IParagraphUnit paragraphUnit)
        {
            // Both conditions must hold. A unit inside a deleted content control keeps its
            // metadata unchanged, even when it is an sdt block.
            if (paragraphUnit.DefaultContextContainsMetadata("IsSdtBlock") && !IsDeletedContentControl(paragraphUnit))
            {
                paragraphUnit.SetDefaultContextMetadata("IsInsideFieldSdtBlock", bool.TrueString);
                paragraphUnit.SetDefaultContextMetadata("IsInsideFieldWithTableSdtBlockKey", bool.TrueString);
            }
        }

        /// <summary>
        /// Returns true only when the key exists and its value equals bool.TrueString ("True")
        /// exactly. A missing key, or a value such as "False" or "true", counts as not deleted.
        /// </summary>
        private bool IsDeletedContentControl(IParagraphUnit paragraphUnit)
        {
            var deletedContentControlKey = "DeletedContentControlParagraph";
            if (!paragraphUnit.DefaultContextContainsMetadata(deletedContentControlKey))
            {
                return false;
            }

            var isDeleted = paragraphUnit.GetDefaultContextMetadata(deletedContentControlKey);
            return isDeleted == bool.TrueString;
        }
    }
}
