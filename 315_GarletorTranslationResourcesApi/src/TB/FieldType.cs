namespace Garletor.TranslationResourcesApi.TB
{
	/// <summary>
	/// Fields type.
	/// </summary>
	public enum FieldType
	{
		/// <summary>
		/// Unknown field type.
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// A field with string values in a predefined list.
		/// </summary>
		PickList = 1,
		/// <summary>
		/// A Date time field.
		/// </summary>
		DateTime = 2,
		/// <summary>
		/// A numeric field.
		/// </summary>
		Number = 3,
		/// <summary>
		/// Any free string.
		/// </summary>
		String = 4,
		/// <summary>
		/// A boolean field.
		/// </summary>
		Boolean = 5,
		/// <summary>
		/// Locations of multi media files.
		/// </summary>
		MultiMediaFile = 6
	}
}
