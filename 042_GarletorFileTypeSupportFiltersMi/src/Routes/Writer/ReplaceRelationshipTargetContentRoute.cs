/*
 * Route for relationship entities read from markup. It accepts any entity named Relationship, but
 * passes only those whose Type attribute ends with hyperlink to the hyperlink-target consumer.
 * Other relationships are accepted and left untouched.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class ReplaceRelationshipTargetContentRoute : IRoute<Entity>
    {
        private readonly ReplaceHyperlinkTargetConsumer _replaceHyperlinkTargetConsumer;

        public ReplaceRelationshipTargetContentRoute(ReplaceHyperlinkTargetConsumer replaceHyperlinkTargetConsumer)
        {
            _replaceHyperlinkTargetConsumer = replaceHyperlinkTargetConsumer;
        }

        /// <summary>
        /// The name test is an exact, case-sensitive string equality.
        /// </summary>
        public bool CanHandle(Entity relationship)
        {
            return relationship.Name == "Relationship";
        }

        public void Handle(Entity relationship)
        {
            if (EntityIsOfType(relationship, "hyperlink"))
            {
                _replaceHyperlinkTargetConsumer.Consume(relationship);
            }
        }

        /// <summary>
        /// Matches by suffix with an ordinal, case-sensitive comparison. A Type value ending in
        /// "/hyperlink" matches, but one ending in "Hyperlink" does not. An attribute that reports
        /// IsEmpty yields false before Value is read.
        /// </summary>
        private bool EntityIsOfType(Entity entity, string typeName)
        {
            var relationshipTypeAttribute = entity.GetAttributeByName("Type");

            return !relationshipTypeAttribute.IsEmpty() &&
                relationshipTypeAttribute.Value.EndsWith(typeName, StringComparison.Ordinal);
        }
    }
}
