using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Extensions.Logging;
using Garletor.RalbeTia.Interfaces;
using Garletor.RalbeTia.Model;

namespace Garletor.RalbeTia.Services
{
	/// <summary>
	/// Reads the tips' content (the welcome texts and the tips) from its XML file in the tips folder of
	/// the user interface's language.
	/// </summary>
	internal class RalbeTiaContentProvider : IRalbeTiaContentProvider
	{
		private readonly ILogger _logger;

		public RalbeTiaContentProvider(ILoggerFactory loggerFactory)
		{
			_logger = loggerFactory.CreateLogger<RalbeTiaContentProvider>();
		}

		/// <summary>
		/// The content, or null when the file is not there or can't be read (logged).
		/// </summary>
		public RalbeTiaContent Load(string localizedFolderLocation, string fileName)
		{
			var path = Path.Combine(localizedFolderLocation ?? string.Empty, fileName);
			if (!File.Exists(path))
			{
				_logger.LogWarning("The tips' content {Path} is not there.", path);
				return null;
			}

			try
			{
				using (var reader = XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
				{
					return (RalbeTiaContent)new XmlSerializer(typeof(RalbeTiaContent)).Deserialize(reader);
				}
			}
			catch (Exception e) when (e is InvalidOperationException || e is XmlException || e is IOException)
			{
				_logger.LogError(e, "The tips' content {Path} can't be read.", path);
				return null;
			}
		}
	}
}
