using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Garletor.LanguageCloud.TerminologyProvider.Configs;
using Garletor.Versioning;

namespace Garletor.LanguageCloud.TerminologyProvider.Service;

/// <summary>
/// Keeps each user's provider settings in one JSON file in the version's user data folder.
/// </summary>
public class PersistenceService : IPersistenceService
{
	private const string SettingsFileName = "LanguageCloudTerminologyProviderSettings.json";
	private static readonly object FileLock = new object();

	private readonly ILogger<PersistenceService> _logger;
	private readonly string _filePath;

	public PersistenceService(ILogger<PersistenceService> logger)
	{
		_logger = logger;
		_filePath = Path.Combine(VersionedPaths.UserAppDataPath, SettingsFileName);
	}

	/// <summary>
	/// Stores the settings in place of the user's earlier ones; without persistLanguages the languages
	/// stored before are kept.
	/// </summary>
	public void AddSettings(IProviderSettings providerSettings, bool persistLanguages = true)
	{
		lock (FileLock)
		{
			var allSettings = ReadAll();
			var stored = allSettings.FirstOrDefault(s => s.User == providerSettings.User);
			var settings = Copy(providerSettings);
			if (!persistLanguages)
			{
				settings.SourceLanguage = stored?.SourceLanguage;
				settings.TargetLanguage = stored?.TargetLanguage;
			}

			allSettings.RemoveAll(s => s.User == providerSettings.User);
			allSettings.Add(settings);
			WriteAll(allSettings);
		}
	}

	/// <summary>
	/// Null when nothing is stored for the user.
	/// </summary>
	public IProviderSettings Load(string user)
	{
		lock (FileLock)
		{
			return ReadAll().FirstOrDefault(s => s.User == user);
		}
	}

	public IProviderSettings RemoveTermbase(IProviderSettings providerSettings, string termbaseId)
	{
		providerSettings.Termbases.RemoveAll(t => t.Id == termbaseId);
		AddSettings(providerSettings, false);
		return providerSettings;
	}

	public IProviderSettings UpdateLanguages(IProviderSettings result, IProviderSettings newSettings, bool persistLanguages)
	{
		result.SourceLanguage = newSettings.SourceLanguage;
		result.TargetLanguage = newSettings.TargetLanguage;
		if (persistLanguages)
		{
			AddSettings(result);
		}

		return result;
	}

	private static ProviderSettings Copy(IProviderSettings providerSettings)
	{
		return JsonConvert.DeserializeObject<ProviderSettings>(JsonConvert.SerializeObject(providerSettings));
	}

	private List<ProviderSettings> ReadAll()
	{
		try
		{
			if (File.Exists(_filePath))
			{
				return JsonConvert.DeserializeObject<List<ProviderSettings>>(File.ReadAllText(_filePath)) ?? new List<ProviderSettings>();
			}
		}
		catch (Exception e)
		{
			// Settings that can't be read count as none: the user chooses the termbases again.
			_logger.LogError(e, "Error reading the provider settings");
		}

		return new List<ProviderSettings>();
	}

	private void WriteAll(List<ProviderSettings> allSettings)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(_filePath));
		File.WriteAllText(_filePath, JsonConvert.SerializeObject(allSettings, Formatting.Indented));
	}
}
