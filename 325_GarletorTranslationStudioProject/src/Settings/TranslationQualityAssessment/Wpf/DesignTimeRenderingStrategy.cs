/*
 * Stands in for the page strategy when views are rendered in a designer: every project counts as
 * disabled, a fixed read-only notice is returned as the message, and asking for a URL throws.
 */
using System;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Wpf
{
	internal class DesignTimeRenderingStrategy : ITqaSettingsPageStrategy
	{
        public string GetDisabledMessageFor(IProject project)
        {
            return "Translation Quality Assessment settings for cloud projects are read-only in MideLix. To edit these settings, go to <url Link='http://www.youtube.com/watch?v=dQw4w9WgXcQ'>your cloud account</url> and update the configuration settings for this project.";
        }

        public string GetUrl(IProject project)
		{
			throw new NotImplementedException("Not required at design-time");
		}

		public bool IsPageEnabledFor(IProject project)
		{
			return false;
		}
	}
}
