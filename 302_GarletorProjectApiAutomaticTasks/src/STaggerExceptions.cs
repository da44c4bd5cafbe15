/*
 * Result states for three steps (conversion, back-conversion and verification), each with success,
 * warning, error, missing-file and general error outcomes.
 */
namespace Garletor.ProjectApi.AutomaticTasks
{
	public enum STaggerConvertState
	{
		Successful,
		ConversionWarnings,
		ConversionErrors,
		MissingOrgFile,
		MissingOutputFile,
		MissingBothFiles,
		Error,
	}

	public enum STaggerBackConvertState
	{
		Successful,
		BackConversionWarnings,
		BackConversionErrors,
		MissingBothFiles,
		Error,

	}

	public enum STaggerVerifierState
	{
		/// <summary>
		/// Only the verifier states can record that the step was not run.
		/// </summary>
		NotRun,
		Successful,
		VerificationWarnings,
		VerificationErrors,
		MissingVerifierFile,
		Error,
	}
}
