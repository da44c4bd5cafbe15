namespace Garletor.TranslationStudio.Packaging.Convertors.TeamWorks.PackageAccess
{
	/// <summary>
	/// Summary description for Utils.
	/// </summary>
	public class Utils
	{
		/// <summary>
		/// Replace ' => '' to avoid SQL syntax error. 
		/// </summary>
		public static string SqlEncode(string str)
		{
			// Strings without a quote come back as the same instance; a null argument throws here.
			// Example: O'Neil becomes O''Neil.
			if(str.IndexOf('\'') == -1)
			{
				return str;
			}
			return str.Replace("'", "''");
		}
	} // End of Class Utils.
}
