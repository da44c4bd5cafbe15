/*
 * Reads the preview script and stylesheet embedded in the executing assembly and returns them as
 * strings. Resource names are the fixed namespace plus the file name, and a missing resource
 * raises ArgumentException.
 */
using System.IO;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Office.Excel.Html.Resources
{
	public static class ExcelPreviewResourcesProvider
	{
		private const string ResourceNamespace =
			"Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Office.Excel.Html.Resources";

		private const string ScriptFileResourceName = ResourceNamespace + ".scripts.js";
		private const string StyleFileResourceName = ResourceNamespace + ".styles.css";

		public static string GetScript()
		{
			return ReadEmbeddedFileContent(ScriptFileResourceName);
		}

		public static string GetCss()
		{
			return ReadEmbeddedFileContent(StyleFileResourceName);
		}
		
		private static string ReadEmbeddedFileContent(string embeddedResName)
		{
			var strm = Assembly.GetExecutingAssembly().GetManifestResourceStream(embeddedResName);
			if (strm == null)
			{
				throw new System.ArgumentException("Embedded resource not found.", "embeddedResName");
			}

			// Disposing the reader also closes the resource stream.
			using (var reader = new StreamReader(strm))
			{
				return reader.ReadToEnd();
			}
		}
	}
}
