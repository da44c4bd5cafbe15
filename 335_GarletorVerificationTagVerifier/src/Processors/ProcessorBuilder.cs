/*
 * Builds the list of tag check processors switched on by the settings, in a fixed order, and
 * returns an empty list when none are enabled.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Collections.Generic;

namespace Garletor.Verification.TagVerifier.Processors
{
    class ProcessorBuilder
    {
        public List<ITagVerifierProcessors> GetEnabledProcessors(Settings tagVerifierSettings)
        {
            List<ITagVerifierProcessors> processors = new List<ITagVerifierProcessors>();
            if (tagVerifierSettings.ReportGhostTags)
            {
                processors.Add(new CheckGhostTags());
            }
            // One processor covers both checks and tests each flag again itself.
            if (tagVerifierSettings.CheckForAddedTags || tagVerifierSettings.CheckForDeletedTags)
            {
                processors.Add(new CheckTagAdditionDeletion());
            }
            if (tagVerifierSettings.CheckForTagOrderChange)
            {
                processors.Add(new CheckTagPosition());
            }
            if (tagVerifierSettings.CheckSpaceAroundTags)
            {
                processors.Add(new CheckSpacesAroundTags());
            }
            if (tagVerifierSettings.CheckForIncludeTagId)
            {
                processors.Add(new CheckTagConsistency());
            }
            // Can be added alongside CheckTagConsistency; the subclass differs only in the
            // reporter name it attaches to messages.
            if (tagVerifierSettings.RunWsVerification)
            {
                processors.Add(new WSCheckTagConsistency());
            }

            return processors;
        }
    }
}
