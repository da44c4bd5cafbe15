using System;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Extensions.Logging;

namespace Garletor.Desktop.Platform.Implementation.Services.Updater
{
	/// <summary>
	/// Reads what the update client found from the file it writes; null when there is no update
	/// (no file) or the file cannot be read.
	/// </summary>
	internal class UpdateInfoReader : IUpdateInfoReader
	{
		private readonly IUpdateSettings _settings;
		private readonly ILogger<UpdateInfoReader> _logger;

		public UpdateInfoReader(IUpdateSettings settings, ILogger<UpdateInfoReader> logger)
		{
			_settings = settings;
			_logger = logger;
		}

		public UpdateInfo Read()
		{
			var filePath = _settings.FilteredUpdateFilePath;
			if (!File.Exists(filePath))
			{
				return null;
			}

			try
			{
				using (var stream = File.OpenRead(filePath))
				{
					var updateInfo = (UpdateInfo)new XmlSerializer(typeof(UpdateInfo)).Deserialize(stream);
					// A file that lists no product announces no update.
					return updateInfo != null && updateInfo.Products.Count > 0 ? updateInfo : null;
				}
			}
			catch (Exception ex)
			{
				_logger.LogWarning(ex, "The update information in {File} cannot be read.", filePath);
				return null;
			}
		}
	}
}
