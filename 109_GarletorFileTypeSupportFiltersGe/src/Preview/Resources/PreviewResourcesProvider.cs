/*
 * Reads the preview script and stylesheet embedded as manifest resources in the executing
 * assembly. GetScript can replace a placeholder comment in the script with injected code;
 * PreviewWriter uses it to pass "var targetColumn = N".
 */
using System;
using System.IO;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited.Preview.Resources
{
	public static class PreviewResourcesProvider
	{
		private const string ResourceNamespace = "Garletor.FileTypeSupport.Filters.GenericDelimited.Preview.Resources";

		private const string ScriptFileResourceName =
			ResourceNamespace + ".script.js";

		private const string StyleFileResourceName =
			ResourceNamespace + ".styles.css";

		public static string GetScript(string injectableGlobals)
		{
			var scriptFileContent = ReadEmbeddedFileContent(ScriptFileResourceName);

			// For null or empty globals the script is returned unchanged, placeholder included.
			if (!string.IsNullOrEmpty(injectableGlobals))
			{
				return scriptFileContent.Replace("//GLOBALS_INJECTION_PLACEHOLDER//", injectableGlobals);
			}
			return scriptFileContent;
		}

		public static string GetCss()
		{
			return ReadEmbeddedFileContent(StyleFileResourceName);
		}

		private static string ReadEmbeddedFileContent(string embeddedResName)
		{
		    var embeddedResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(embeddedResName);
		    // A resource name that is missing from the assembly raises an ArgumentException
		    // instead of returning empty content.
		    if (embeddedResourceStream == null)
		    {
		        throw new ArgumentException("Embedded resource not found.", nameof(embeddedResName));
		    }

            string ret;
			// Disposing the reader also closes the resource stream.
			using (var sr = new StreamReader(embeddedResourceStream))
			{
				ret = sr.ReadToEnd();
			}
			return ret;

		}
	}
}
