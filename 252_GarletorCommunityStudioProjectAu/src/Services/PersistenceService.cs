/*
 * Stores the settings object as indented JSON in "settings.json" under the application folder
 * given by the location service. Load returns null when that file is absent, and the settings
 * service then falls back to defaults.
 */
using System.IO;
using Garletor.Community.Studio.Project.Automation.Service.Models;
using Newtonsoft.Json;
using Garletor.Community.Studio.Project.Automation.Service.Interfaces;

namespace Garletor.Community.Studio.Project.Automation.Service.Services
{
	public class PersistenceService : IPersistance
	{
		private readonly string persistancePath;
		private ILocation location;

		public PersistenceService(ILocation location)
		{
			this.location = location;
			persistancePath = Path.Combine(location.GetAppFolder(), "settings.json");
		}

		public Settings Load()
		{
			if (!File.Exists(persistancePath))
			{
				return null;
			}

			var file = File.ReadAllText(persistancePath);

			return JsonConvert.DeserializeObject<Settings>(file);
		}

		public void Save(Settings toSave)
		{
			// The folder is only checked and created while the file is absent; once the file
			// exists its folder already exists.
			if (!File.Exists(persistancePath))
			{
				var directoryPath = Path.GetDirectoryName(persistancePath);
				if (directoryPath != null && !Directory.Exists(directoryPath))
				{
					Directory.CreateDirectory(directoryPath);
				}
			}
			var serialized = JsonConvert.SerializeObject(toSave, Formatting.Indented);
			File.WriteAllText(persistancePath, serialized);
		}
	}
}
