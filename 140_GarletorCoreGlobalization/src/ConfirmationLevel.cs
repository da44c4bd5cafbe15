namespace Garletor.Core.Globalization
{
	/// <summary>
	/// How far a translation has come through the workflow, from no translation to signed off.
	/// </summary>
	public enum ConfirmationLevel
	{
		Unspecified,
		Draft,
		Translated,
		RejectedTranslation,
		ApprovedTranslation,
		RejectedSignOff,
		ApprovedSignOff
	}
}
