/*
 * Turns a tile link into an href value. A null or empty link becomes "#", and %NAME% environment
 * variables are expanded.
 */
using System;

namespace Garletor.TranslationStudio.Start.Splash
{
	internal class LinkHelper
	{
		public static string FormatUri(string uri)
		{
			if (string.IsNullOrEmpty(uri))
			{
				return "#";
			}

			Uri.IsWellFormedUriString(uri, UriKind.RelativeOrAbsolute);
			return ExpandVariables(uri);
		}

		private static string ExpandVariables(string uri)
		{
			return Environment.ExpandEnvironmentVariables(uri);
		}
	}
}
