namespace Garletor.TranslationStudio.Api.Common
{
	public enum TranslationUnitChangeType
	{
		/// <summary>
		/// Zero is the default, meaning no change.
		/// </summary>
		None = 0,
		Edit,
		Delete
	}
}
