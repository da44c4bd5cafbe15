namespace Garletor.FileTypeSupport.Filters.Xliff.Common
{
	/// <summary>
	/// Flag to indicate if certain elements/attributes need to be translated
	/// </summary>
	internal enum TranslateValuesAttribute
	{
		/// <summary>
		/// Yes is the first member, so it is the default value of this enum.
		/// </summary>
		Yes,
		No
	}
}
