namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
	/// <summary>
	/// Contains constants that are used by the comparers.
	/// </summary>
	internal static class ComparerConstants
	{
		#region constraint comparer constants

		/// <summary>
		/// Values follow the sign convention of IComparer results.
		/// </summary>
		public const int Smaller = -1;
		public const int Equal = 0;
		public const int Greater = 1;

		#endregion
	}
}
