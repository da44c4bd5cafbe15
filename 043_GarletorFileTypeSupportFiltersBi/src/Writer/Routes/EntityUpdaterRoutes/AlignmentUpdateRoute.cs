/*
 * Rewrites alignment leaf tags when the text direction changes between source and target. It
 * mirrors "Left" and "Right", and leaves other alignment values alone. The direction change is
 * taken from the shared text direction context each time an entity is handled.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes.EntityUpdaterRoutes
{
    class AlignmentUpdateRoute : FilterRoute<MifEntity>
    {
        private readonly TextDirectionContext _textDirectionContext;
        private readonly EntityWriter _entityWriter;

        /// <summary>
        /// Only leaf tags with these exact names qualify. Container entities with the same name are
        /// rejected in CanHandle by the type check.
        /// </summary>
        private static readonly HashSet<string> RelevantEntityNames = new HashSet<string>(
            new[]
            {
                "TblAlignment",
                "PgfAlignment",
                "TSType"
            });
        

        public AlignmentUpdateRoute(
            TextDirectionContext textDirectionContext,
            EntityWriter entityWriter)
        {
            _textDirectionContext = textDirectionContext;
            _entityWriter = entityWriter;
        }

        protected override bool CanHandle(MifEntity message)
        {
            return message.Type == EntityType.LeafTag &&
                   RelevantEntityNames.Contains(message.Name);
        }

        protected override void Handle(MifEntity message)
        {
            string currentAlignment = message.Value;

            // The change is evaluated again for every matching entity, so the result follows
            // whatever the shared context holds at that moment.
            var change = _textDirectionContext.EvaluateDirectionChange();
            string newValue = EvaluateAlignment(change, currentAlignment);
            // FullTag is rebuilt even when the value is unchanged, so the written output always
            // comes from BuildLeafTag.
            message.FullTag = _entityWriter.BuildLeafTag(message.Name, newValue);
        }

        private string EvaluateAlignment(TextDirectionChange directionChange, string alignment)
        {
            if(directionChange == TextDirectionChange.None)
            {
                return alignment;
            }

            // Any change other than None triggers mirroring, whatever its direction. For example,
            // "Left" becomes "Right", while "Center" passes through unchanged.
            if(alignment == "Right")
            {
                return "Left";
            }
            if(alignment == "Left")
            {
                return "Right";
            }

            return alignment;
        }
    }
}
