namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.core.util
{
	/// <summary>
	/// Brings text typed in the editor's page and text stored in the entry to one form before they
	/// are compared: the page's non-breaking spaces become plain spaces, and no text is null. Each
	/// character keeps its place, so positions found in the normalized text hold in the stored one.
	/// </summary>
	public static class TermStringNormalization
	{
		public static string Normalize(string value)
		{
			if (value == null)
			{
				return string.Empty;
			}
			return value.Replace('\u00A0', ' ');
		}
	}
}
