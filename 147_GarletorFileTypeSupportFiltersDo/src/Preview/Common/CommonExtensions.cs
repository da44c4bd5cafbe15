using System.Text;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Common
{
	/// <summary>
	/// Contains extension methods used throughout the project.
	/// </summary>
	internal static class CommonExtensions
	{
		/// <summary>
		/// Appends all provided strings in an existing <see cref="StringBuilder"/> instance
		/// </summary>
		/// <param name="stringBuilder">the <see cref="StringBuilder"/> on which the strings will be appended</param>
		/// <param name="strings">the strings to be appended to the string builder</param>
		/// <returns>the instance of the string builder passed as the first parameter</returns>
		public static StringBuilder AppendAll(this StringBuilder stringBuilder, params string[] strings)
		{
			// Strings are appended in argument order, and a null entry appends nothing. The same
			// builder is returned so calls can be chained.
			foreach (var content in strings)
			{
				stringBuilder.Append(content);
			}

			return stringBuilder;
		}
	}
}
