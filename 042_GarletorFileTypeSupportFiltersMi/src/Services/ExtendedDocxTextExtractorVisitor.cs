using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    // In case of OOXML Word format we should override the methods so that we consider all the text for length counting
    internal class ExtendedDocxTextExtractorVisitor : DocxTextExtractorVisitor
    {
        /// <summary>
        /// Visits the children instead of skipping the marker, so text inside tracked changes
        /// counts toward length.
        /// </summary>
        public override void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            VisitChildren(revisionMarker);
        }
    }
}
