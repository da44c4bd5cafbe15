/*
 * Reads resources embedded in the executing assembly by adding a fixed namespace prefix to the
 * relative path. A missing resource raises ArgumentException instead of returning null.
 */
using System;
using System.IO;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.NodeTreePreview.Resources
{
	public class EmbeddedResourceProvider
	{
		public static string ReadContent(string relativePath)
		{
			var stream = GetStream(relativePath);
			// Disposing the reader also disposes the resource stream.
			using (var reader = new StreamReader(stream))
			{
				return reader.ReadToEnd();
			}
		}
		
		public static Stream GetStream(string relativePath)
		{
			string resourcePath = "Garletor.FileTypeSupport.Filters.PreviewCommon." + relativePath;
			var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourcePath);
			if (stream == null)
			{
				throw new ArgumentException("Embedded resource not found.", nameof(relativePath));
			}
			return stream;
		}
	}
}
