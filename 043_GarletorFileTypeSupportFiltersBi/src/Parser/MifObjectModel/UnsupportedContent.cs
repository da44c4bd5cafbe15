/*
 * Records markup that the model does not represent by keeping the root entity's name and location.
 * It implements three content interfaces, so it can sit in paragraph lines, text lines or
 * paragraph contents. A flag marks content found inside a paragraph but outside any paragraph
 * line.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel
{
    internal class UnsupportedContent : IParaLineContent, IMessage, ITextLineContent, IParaContent
    {
        public string RootEntityName { get; }

        public EntityLocation Location { get; }

        public bool IsInParaButNotInParaline { get; }

        public UnsupportedContent(MifEntity rootEntity, bool isInParaButNotInParaLine = false)
        {
            RootEntityName = rootEntity.Name;
            Location = rootEntity.Location;
            IsInParaButNotInParaline = isInParaButNotInParaLine;
        }
    }
}
