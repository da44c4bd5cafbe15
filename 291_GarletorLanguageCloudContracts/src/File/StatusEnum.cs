namespace Garletor.LanguageCloud.Contracts.File
{
	/// <summary>
	/// Status types
	/// </summary>
	public enum StatusEnum
	{
		/// <summary>
		/// Temp
		/// </summary>
		TEMP,

		/// <summary>
		/// Decompressing
		/// </summary>
		DECOMPRESSING,

		/// <summary>
		/// Compressing
		/// </summary>
		COMPRESSING,

		/// <summary>
		/// Done
		/// </summary>
		DONE
	}
}
