namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Common
{
	/// <summary>
	/// Contains string literals used throughout the project
	/// </summary>
	internal static class Constants
	{
		/// <summary>
		///  for convenience when giving HTML elements ids
		/// </summary>
		public static readonly string TabsContainerIdFormat = "{0}_tabsContainer";
		public static readonly string TabPagesContainerIdFormat = "{0}_tabPagesContainer";
		public static readonly string TabIdFormat = "{0}_tab_{1}";
		public static readonly string TabPageIdFormat = "{0}_tabPage_{1}";
	}
}
