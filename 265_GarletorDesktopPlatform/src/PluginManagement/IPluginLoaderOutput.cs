/*
 * Splash-screen output for plugin loading: shows errors with an exception or with an optional
 * caption, shows the invalid assembly reference dialog, and asks yes/no questions whose answer
 * comes back as a Buttons value.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.PluginFramework;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Desktop.Platform.PluginManagement
{
	public interface IPluginLoaderOutput
	{
		void SplashScreenShowError(string text, Exception ex);
		void SplashScreenShowInvalidGarletorAssemblyDialog(string thirdPartyPlugin, List<InvalidGarletorAssemblyReference> invalidReferences);
		void SplashScreenShowError(string text, string caption = null);
		Buttons SplashScreenAskYesNoQuestion(string question, string caption);
	}
}
