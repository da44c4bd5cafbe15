/*
 * Exposes conversions between the 2009 SP3 and 2011 settings formats by forwarding a shared
 * settings bundle to per-area converters in a fixed order.
 */
using Garletor.Verification.QAChecker.Settings.Conversion;
using Garletor.Core.Settings;

namespace Garletor.ProjectApi.ProjectConversion
{
    /// <summary>
    /// Helper functions do convert settings.xml and fft settings between versions of studio
    /// </summary>
    public static class SettingsConverter
    {
        /// <summary>
        /// Runs the QA, term verifier and Word converters in sequence on the same bundle.
        /// </summary>
        public static void Convert2009Sp3To2011(ISettingsBundle settingsBundle)
        {
            QASettingsConverter.Convert2009Sp3To2011(settingsBundle);
            TermVerifierSettingsConverter.Convert2009Sp3To2011(settingsBundle);
            WordSettingsConverter.Convert2009Sp3To2011(settingsBundle);
        }

		/// <summary>
		/// Argument order differs from the HTML converter's own signature; the path is passed
		/// through unchanged.
		/// </summary>
		public static void ConvertHtml2009Sp3To2011(ISettingsBundle settingsBundle, string htmlFileTypePath)
		{
			HtmlSettingsConverter.Convert2009Sp3To2011(htmlFileTypePath,settingsBundle);
		}

        /// <summary>
        /// Reverse direction, same converter order; no HTML counterpart exists here.
        /// </summary>
        public static void Convert2011To2009Sp3(ISettingsBundle settingsBundle)
        {
            QASettingsConverter.Convert2011To2009Sp3(settingsBundle);
            TermVerifierSettingsConverter.Convert2011To2009Sp3(settingsBundle);
            WordSettingsConverter.Convert2011To2009Sp3(settingsBundle);
        }
    }
}
