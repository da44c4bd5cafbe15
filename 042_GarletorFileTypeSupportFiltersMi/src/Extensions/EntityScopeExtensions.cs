/*
 * Extension queries on an entity scope context: whether the current scope is instruction text
 * inside a run, and which track-changes element encloses it.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions
{
    internal static class EntityScopeExtensions
    {
        public static bool IsInstructionTextScope(this EntityScopeContext context)
        {
            // Normal and deleted instruction text both count, so deleted field codes are still
            // treated as instruction text.
            return context.IsInScope("w:r", "w:instrText") ||
                   context.IsInScope("w:r", "w:delInstrText");
        }

        public static Entity GetLastTrackChangesScope(this EntityScopeContext context)
        {
            // Takes the last scope whose name is one of the track-changes tags, and returns a new
            // empty Entity rather than null when no such scope exists.
            return context.Scopes.LastOrDefault(x => TrackChangesConstants.AllTags.Any(y => y == x.Name)) ?? new Entity();
        }
    }
}
