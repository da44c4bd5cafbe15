/*
 * Reads a BCM fragment's content, preferring the target over the source, and lists its skeleton
 * formatting groups.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Skeleton;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers
{

    public static class FragmentHelpers
    {
        public static MarkupData GetFragmentContent(Fragment fragment) =>
            fragment.TargetContent ?? fragment.SourceContent;

        public static IList<FormattingGroup> GetSkeletonFormattingGroups(
            Fragment fragment)
        {
            // A missing skeleton yields an empty list. Otherwise ToList returns a new list, so
            // callers can change it without touching the skeleton.
            if (fragment.Skeleton == null)
            {
                return new List<FormattingGroup>();
            }
            else
            {
                return fragment.Skeleton.FormattingGroups.ToList();
            }
        }
    }
}
