/*
 * Internal license file helper for commuter definitions, trial licenses and trial activation ids.
 */
namespace Garletor.Desktop.Platform.Perpetual.Helpers
{
	internal interface ILicenseFilesHelper
	{
		string GetCommuterLicenseDefinition();
		void AddTrialLicense(string licenseFilePath);
		string GetTrialActivationId();
	}
}
