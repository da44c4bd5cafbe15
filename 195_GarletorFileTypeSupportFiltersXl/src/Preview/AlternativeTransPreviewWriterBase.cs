/*
 * Builds a single self-contained HTML preview page: GetHtml writes the head, inlines a stylesheet
 * and a navigation script read from embedded assembly resources, then wraps the collected body
 * markup. The navigation dictionary is emitted as a JavaScript object literal just before the
 * script text, so the script sees it as a global variable. Derived writers also use
 * GetSourceFilePath to locate the input file among a conversion's dependency files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Preview
{
	internal class AlternativeTransPreviewWriterBase
	{
		protected string GetHtml(StringBuilder bodyContent,
			Dictionary<string, string> navigationDictionary,
			string cssPath)
		{
			StringBuilder builder = new StringBuilder();
			builder.AppendLine("<!DOCTYPE html>");
			builder.AppendLine("<html>");
			builder.AppendLine("<head>");
			builder.AppendLine("<meta charset=\"UTF-8\">");
			// The generator tag holds the executing assembly's name, a space, then its file
			// version.
			builder.AppendLine("<meta name=\"generator\" content=\"" + GetAssemblyNameAndVersion() + "\">");
			builder.AppendLine("<meta http-equiv=\"X-UA-Compatible\" content=\"IE=edge\">");
			// Order matters: AddNavigationScript appends the closing head tag, so the CSS must be
			// written before it and the body after it.
			AddCss(builder, cssPath);
			AddNavigationScript(builder, navigationDictionary);
			AddBody(builder, bodyContent);
			builder.Append("</html>");
			return builder.ToString();
		}

		protected string GetAssemblyNameAndVersion()
		{
			Assembly assembly = Assembly.GetExecutingAssembly();
			System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location);
			string version = fvi.FileVersion;
			string name = assembly.GetName().Name;
			return name + " " + version;
		}

		private void AddCss(StringBuilder builder, string cssPath)
		{
			// The stylesheet is looked up by manifest resource name; if no such resource exists,
			// the page is written without a style block.
			Stream cssStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(cssPath);
			if (cssStream == null)
			{
				return;
			}
			using (StreamReader reader = new StreamReader(cssStream))
			{
				builder.AppendLine("<style>");
				builder.AppendLine(reader.ReadToEnd());
				builder.AppendLine("</style>");
			}
		}

		private void AddNavigationScript(StringBuilder html, Dictionary<string, string> navigationDictionary)
		{
			Stream cssStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Garletor.FileTypeSupport.Filters.Xliff.Preview.Resources.script.js");
			if (cssStream == null)
			{
				return;
			}
			using (StreamReader reader = new StreamReader(cssStream))
			{
				html.AppendLine("<script type='text/javascript' language='javascript'>");
				AddNavigationDictionary(html, navigationDictionary);
				html.AppendLine(reader.ReadToEnd());
				html.AppendLine("</script>");
				html.AppendLine();
			}
			html.Append("</head>");
		}

		private void AddNavigationDictionary(StringBuilder builder, Dictionary<string, string> navigationDictionary)
		{
			var keyPairs = navigationDictionary.ToList();
			builder.Append("var navigationDictionary = {");
			// The loop stops one short of the end so that the last pair, written separately below,
			// gets no trailing comma. For pairs a→p1 and b→p2 this gives "a" : "p1", then "b" :
			// "p2". With no pairs the result is an empty object literal.
			for (int i = 0; i < keyPairs.Count - 1; i++)
			{
				var keyPair = keyPairs[i];
				builder.AppendLine("\"" + keyPair.Key + "\" : \"" + keyPair.Value + "\", ");
			}
			if (keyPairs.Any())
			{
				builder.AppendLine("\"" + keyPairs.Last().Key + "\" : \"" + keyPairs.Last().Value + "\" ");
			}
			builder.AppendLine("};");
		}

		private void AddBody(StringBuilder builder, StringBuilder htmlContent)
		{
			builder.AppendLine("<body>");
			builder.AppendLine(htmlContent.ToString());
			builder.AppendLine("</body>");
		}

		protected string GetSourceFilePath(IPersistentFileConversionProperties fileProperties, IFileService fileService)
		{
			// Only a dependency whose Id is exactly "input_file" (ordinal, case-sensitive) counts.
			// Its current path wins when that file exists, otherwise its original path if the file
			// service finds it. If neither is found, the search goes on, and with no match the
			// method returns null.
			foreach (IDependencyFileProperties file in fileProperties.DependencyFiles)
			{
				if (file.Id.Equals("input_file", StringComparison.Ordinal))
				{
					if (file.FileExists)
					{
						return file.CurrentFilePath;
					}
					if (fileService.Exists(file.OriginalFilePath))
					{
						return file.OriginalFilePath;
					}
				}
			}

			return null;
		}
	}
}
