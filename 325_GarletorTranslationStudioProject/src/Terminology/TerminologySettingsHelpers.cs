/*
 * Builds the display name and tooltip for a project termbase. The first terminology provider that
 * supports the termbase's provider Uri is asked for display info. If no provider matches, the info
 * has no name, or the lookup throws, the code falls back to the termbase name and a tooltip built
 * from its settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Xml;
using Garletor.MultiTerm.Core.Settings;
using Garletor.ProjectApi.TermbaseApi;
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.TranslationStudio.ProjectManagement.Terminology
{
    internal static class TerminologySettingsHelpers
    {
        public static (string displayName, string toolTip) GetDisplayNameAndToolTip(List<ITerminologyProviderWinFormsUI> terminologyProviders, IProjectTermbase termbase)
        {
            var name = string.Empty;
            var text = string.Empty;

            if (termbase == null)
            {
                // A null termbase yields two empty strings.
                return (name, text);
            }

            // Parsing happens outside the try, so bad settings XML reaches the caller instead of
            // falling back.
            var termbaseSettings = TermbaseSettings.FromXml(termbase.SettingsXml);

            try
            {
                if (terminologyProviders != null)
                {
                    var providerUri = termbaseSettings.GetProviderUri();
                    var terminologyProvider = terminologyProviders.FirstOrDefault((provider) => provider.SupportsTerminologyProviderUri(providerUri));
                    if (terminologyProvider != null)
                    {
                        var displayInfo = terminologyProvider.GetDisplayInfo(providerUri);
                        if (displayInfo != null && !string.IsNullOrEmpty(displayInfo.Name))
                        {
                            return (displayInfo.Name, displayInfo.TooltipText);
                        }
                    }
                }
            }
            catch
            {
            }

            return (termbase.Name, GetTooltipText(termbase, termbaseSettings));
        }

        public static string GetDuplicateTermbaseMessage(List<ITerminologyProviderWinFormsUI> terminologyProviders, IProjectTermbase termbase)
        {
            // Only the display name is used; the tooltip is discarded.
            var (displayName, _) = GetDisplayNameAndToolTip(terminologyProviders, termbase);
            return string.Format(StringResources.ProjectTermbasesControl_DuplicateTermbase, displayName);
        }

        private static string GetTooltipText(IProjectTermbase termbase, TermbaseSettings termbaseSettings)
        {
            if (termbaseSettings.Local)
            {
                return termbaseSettings.Path;
            }
            var host = termbaseSettings.Path.Contains("://") ? new Uri(termbaseSettings.Path).Host : termbaseSettings.Path;
            return $"{termbase.Name} ({host})";
        }
    }
}
