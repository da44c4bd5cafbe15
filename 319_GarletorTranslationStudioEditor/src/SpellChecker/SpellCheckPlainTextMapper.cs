using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.Editor.SpellChecker
{
    /// <summary>
    /// This class builds a mapping of the plain text visible runs to node groups.  
    /// The mapping can be used to translate a plain text location (e.g., a word in a sentence)
    /// to a node group location.
    /// </summary>
    public class SpellCheckPlainTextMapper
    {
        private PlainTextMapperVisitor _visitor;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SpellCheckPlainTextMapper()
        {
            IgnoreDeletedRevisonContent = true;
        }

        /// <summary>
        /// Accesses the plain text string of the visible runs, with mappings built by the BuildMappings method.
        /// </summary>
        public string PlainText
        {
            [SuppressMessage("Garletor.TS.ReSharper", "ALL")]
            get
            {
                Debug.Assert(_visitor != null);
                if (_visitor != null)
                {
                    return _visitor.PlainText;
                }
                throw new InvalidOperationException(StringResources.ErrorWhileMappingTextNodes);
            }            
        }

        /// <summary>
        /// Specifies whether the spell check should ignore tracked changes content that is marked as deleted.
        /// </summary>
        public bool IgnoreDeletedRevisonContent { get; set; }

        /// <summary>
        /// Recursively build mappings of the input segment's node group's visible runs.
        /// Each node group is visited recursively, and the mapping, plain text is stored.
        /// </summary>
        /// <param name="container">The container to be mapped.</param>
        public void BuildMappings(IAbstractContainerNode container)
        {
            _visitor = new PlainTextMapperVisitor();
            RecurseFrameworkNodeVisitor(container);            
        }

        /// <summary>
        /// Visits nodes depth-first in document order, so plain text offsets follow the order in
        /// which text appears.
        /// </summary>
        private void RecurseFrameworkNodeVisitor(IAbstractContainerNode container)
        {
            IEnumerator<IAbstractNode> dc = container.GetEnumerator();

            while (dc.MoveNext())
            {
                var node = dc.Current as INode;
                if (node != null)
                {
                    // The container node is visited before its children, so its position in the
                    // mapping comes before their text.
                    node.AcceptNodeVisitor(_visitor);
                    var childContainer = node as IAbstractContainerNode;
                    if (childContainer != null) //groups, inline tags, tracked deleted content
                    {
                        var revisedContainer = node as IRevisionMarkerContainerNode;
                        // Deleted tracked-change content is skipped only while
                        // IgnoreDeletedRevisonContent is true, which the constructor sets by
                        // default.
                        if (revisedContainer == null || revisedContainer.RevisionMarker.Properties.RevisionType != RevisionType.Delete || !IgnoreDeletedRevisonContent)
                        {
                            //groups, inline tags, deleted content
                            RecurseFrameworkNodeVisitor(childContainer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the ContentRange corresponding to the specified range of plain text.
        /// </summary>
        public ContentRange GetRangeFromPlainTextOffsets(int startIndex, int endIndex)
        {
            // BuildMappings must run first; each call replaces the previous mapping.
            if (_visitor != null)
            {
                return _visitor.GetRangeFromPlainTextOffsets(startIndex, endIndex);
            }
            throw new InvalidOperationException(StringResources.ErrorWhileMappingTextNodes);
        }
    }	
}
