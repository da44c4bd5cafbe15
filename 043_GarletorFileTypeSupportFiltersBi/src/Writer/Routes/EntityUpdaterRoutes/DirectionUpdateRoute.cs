/*
 * Rewrites direction leaf tags for the target text direction. It takes the direction change from
 * the shared text direction context and builds a replacement leaf tag with the entity writer. The
 * document-level DocDir tag gets absolute values, and every other listed tag gets inheriting
 * values.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes.EntityUpdaterRoutes
{
    class DirectionUpdateRoute : FilterRoute<MifEntity>
    {
        private readonly EntityWriter _entityWriter;
        private readonly TextDirectionContext _textDirectionContext;

        /// <summary>
        /// Only these names are rewritten, and only when the entity is a leaf tag.
        /// </summary>
        private static readonly HashSet<string> RelevantEntityNames = new HashSet<string>(
            new[]
            {
                "AnchorDirection",
                "DocDir",
                "FlowDir",
                "PgfDir",
                "TblDir",
                "ElemDir",
                "TLDirection"
            });
               

        public DirectionUpdateRoute(
            EntityWriter entityWriter,
            TextDirectionContext textDirectionContext)
        {
            _entityWriter = entityWriter;
            _textDirectionContext = textDirectionContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            return message.Type == EntityType.LeafTag &&
                   RelevantEntityNames.Contains(message.Name);
        }

        protected override void Handle(MifEntity message)
        {
            // When the change is None, the original value is kept, but the tag is still rebuilt
            // through BuildLeafTag.
            var change = _textDirectionContext.EvaluateDirectionChange();
            string newValue = GetTargetDirection(message, change);

            message.FullTag = _entityWriter.BuildLeafTag(message.Name, newValue);
        }

        private string GetTargetDirection(MifEntity sourceEntity, TextDirectionChange change)
        {
            // Example: a ToRight change turns DocDir into "RTL" and turns PgfDir into
            // "INHERITRTL".
            bool isForElement = sourceEntity.Name != "DocDir";

            switch(change)
            {
                case TextDirectionChange.ToLeft:
                    return isForElement ? "INHERITLTR" : "LTR";
                case TextDirectionChange.ToRight:
                    return isForElement ? "INHERITRTL" : "RTL";

                case TextDirectionChange.None:
                default:
                    // Change values without a case here also keep the source value.
                    return sourceEntity.Value;
            }
        }
    }
}
