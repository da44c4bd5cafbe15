using System.IO;
using System.Linq;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Ppt
{
	/// <summary>
	/// Takes a PowerPoint 97-2003 file: a compound document that holds the "PowerPoint Document"
	/// stream.
	/// </summary>
	internal class PptSniffer : INativeFileSniffer
	{
		private static readonly byte[] CompoundFileSignature = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };
		private static readonly byte[] PowerPointStreamName = Encoding.Unicode.GetBytes("PowerPoint Document");

		public SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage, INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
		{
			byte[] content;
			try
			{
				content = File.ReadAllBytes(nativeFilePath);
			}
			catch (IOException)
			{
				messageReporter?.ReportMessage(this, PptFilterConstants.FileTypeDefinitionId, ErrorLevel.Error, StringResources.SnifferError, string.Empty);
				return new SniffInfo { IsSupported = false };
			}
			var isSupported = content.Length >= CompoundFileSignature.Length
				&& content.Take(CompoundFileSignature.Length).SequenceEqual(CompoundFileSignature)
				&& IndexOf(content, PowerPointStreamName) >= 0;
			return new SniffInfo { IsSupported = isSupported };
		}

		private static int IndexOf(byte[] content, byte[] part)
		{
			for (var start = 0; start <= content.Length - part.Length; start++)
			{
				var found = true;
				for (var i = 0; i < part.Length && found; i++)
				{
					found = content[start + i] == part[i];
				}
				if (found)
				{
					return start;
				}
			}
			return -1;
		}
	}
}
