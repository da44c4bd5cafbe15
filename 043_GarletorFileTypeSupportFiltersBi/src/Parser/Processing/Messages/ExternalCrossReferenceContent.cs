/*
 * Bundles one cross-reference's paragraph-line content, its placeholder id and the paragraph
 * formatting, as an IMessage. All three values are set once in the constructor and are read-only
 * afterwards.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Messages
{
    internal class ExternalCrossReferenceContent : IMessage
    {
        public ExternalCrossReferenceContent(List<IParaLineContent> content, string placeholderId,
            Pgf paraFormatting)
        {
            Contents = content;
            PlaceholderId = placeholderId;
            Pgf = paraFormatting;
        }

        public Pgf Pgf { get; }

        public string PlaceholderId { get; }

        /// <summary>
        /// The list is stored as passed, not copied, so later changes by the caller show through
        /// this property.
        /// </summary>
        public List<IParaLineContent> Contents { get; }
    }
}
