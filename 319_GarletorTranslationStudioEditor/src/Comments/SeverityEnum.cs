namespace Garletor.TranslationStudio.Editor.Comments
{
	/// <summary>
	/// The severities the edit comment dialog offers, by the ids of its severity levels.
	/// </summary>
	public enum SeverityEnum
	{
		Info = 1,
		Warn = 2,
		Error = 3
	}
}
