namespace Garletor.MultiTerm.Desktop.Platform.Common.UserProfile
{
	/// <summary>
	/// Value picked on the first wizard page; it controls which later pages appear.
	/// </summary>
	public enum UserProfileAction
	{
		Export, // Export only - no profile changes
		Change, // Change (and optionally back up)
		Reset // Reset (and optionally back up)
	}
}
