/*
 * Wraps a heading paragraph-unit node as an outline node of a translatable document, passing the
 * document, node and an id to the base outline node.
 */
using System;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    internal class TranslatableDocumentHeadingOutlineNode : TranslatableDocumentOutlineNode
    {
        /// <summary>
        /// The id comes from the unit's structure info, so the node and its property chain must be
        /// set.
        /// </summary>
        public TranslatableDocumentHeadingOutlineNode(TranslatableDocument document, IParagraphUnitContainerNode headerParagraphUnitNode) : base(document, headerParagraphUnitNode, headerParagraphUnitNode.ParagraphUnit.Properties.Contexts.StructureInfo.Id)
        {
        }

        /// <summary>
        /// Uses the caller's id as given.
        /// </summary>
        public TranslatableDocumentHeadingOutlineNode(TranslatableDocument document, IParagraphUnitContainerNode headerParagraphUnitNode, String id) : base(document, headerParagraphUnitNode, id)
        {
        }
    }
}
