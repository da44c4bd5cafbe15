using System;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlEncoding
{
	public static class EncodingExtensions
	{
		/// <summary>
		/// The encoding an encoding declaration names, or null when the name is not one .NET knows.
		/// </summary>
		public static Encoding GetSupportedEncoding(this string encodingName)
		{
			if (string.IsNullOrWhiteSpace(encodingName))
			{
				return null;
			}
			try
			{
				return Encoding.GetEncoding(encodingName.Trim());
			}
			catch (ArgumentException)
			{
				return null;
			}
		}

		/// <summary>
		/// False for no code page or one .NET can't use.
		/// </summary>
		public static bool IsValidAndSupported(this Garletor.Core.Globalization.Codepage codepage)
		{
			return codepage != null && codepage.IsValid && codepage.IsSupported;
		}

		public static bool IsUtf8(this Encoding encoding)
		{
			return encoding != null && encoding.CodePage == Encoding.UTF8.CodePage;
		}
	}
}
