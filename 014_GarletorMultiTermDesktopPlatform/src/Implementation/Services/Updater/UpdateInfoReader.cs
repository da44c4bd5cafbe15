using System;
using System.IO;
using System.Xml.Serialization;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services.Updater
{
	/// <summary>
	/// Reads the update client's result: the updates found for the installed products.
	/// </summary>
	internal class UpdateInfoReader
	{
		private readonly ILog _log;
		private readonly string _filePath;

		public UpdateInfoReader(ILog log, string filePath)
		{
			_log = log;
			_filePath = filePath;
		}

		/// <summary>
		/// The updates found; null when the client wrote no result or it can't be read.
		/// </summary>
		public UpdateInfo Read()
		{
			if (!File.Exists(_filePath))
			{
				return null;
			}

			try
			{
				using (var stream = File.OpenRead(_filePath))
				{
					return (UpdateInfo)new XmlSerializer(typeof(UpdateInfo)).Deserialize(stream);
				}
			}
			catch (Exception ex)
			{
				_log.Warn("Cannot read the update information in " + _filePath, ex);
				return null;
			}
		}
	}
}
