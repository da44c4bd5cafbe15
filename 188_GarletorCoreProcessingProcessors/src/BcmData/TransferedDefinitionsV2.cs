/*
 * Bundles four int-to-int maps, for tag, formatting-group, placeholder and comment definition ids,
 * which callers fill in and read.
 */
using System.Collections.Generic;

namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmData
{
    internal class TransferedDefinitionsV2
    {
        internal Dictionary<int, int> CopiedTagDefininionIDs;
        internal Dictionary<int, int> CopiedFormattingGroupIds;
        internal Dictionary<int, int> CopiedPhDefininionIDs;
        internal Dictionary<int, int> CopiedCommentDefininionIDs;

        /// <summary>
        /// All four maps start empty, so callers can add entries without checking for null.
        /// </summary>
        public TransferedDefinitionsV2()
        {
            CopiedTagDefininionIDs = new Dictionary<int, int>();
            CopiedFormattingGroupIds = new Dictionary<int, int>();
            CopiedPhDefininionIDs = new Dictionary<int, int>();
            CopiedCommentDefininionIDs = new Dictionary<int, int>();
        }
    }
}
