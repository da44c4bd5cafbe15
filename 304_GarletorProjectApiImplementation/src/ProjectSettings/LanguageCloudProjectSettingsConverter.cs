/*
 * Copies a cloud DetailedProject's settings into a local IProject's settings groups: account ids
 * into the general project settings, penalties, field values and filters into translation memory
 * settings, and the termbase ids into one terminology provider entry. SetSettings runs the
 * general, TM and termbase-refresh steps in that order. The TM step catches and logs errors
 * instead of throwing, so a bad cloud value leaves the later TM assignments of that call unapplied
 * while the termbase step still runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.Desktop.Logger;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi.Implementation.LanguageCloud;
using Garletor.ProjectApi.Implementation.Repositories;
using Garletor.ProjectApi.Implementation.Xml;

namespace Garletor.ProjectApi.Implementation.ProjectSettings;

internal class LanguageCloudProjectSettingsConverter
{
	private const string LcTerminologyName = "GARLETOR Language Cloud Terminology";

	private readonly IProject _project;

	private readonly DetailedProject _languageCloudProject;

	private readonly ILog _log;

	public LanguageCloudProjectSettingsConverter(IProject project, DetailedProject languageCloudProject, ILog logger)
	{
		_project = project;
		_languageCloudProject = languageCloudProject;
		_log = logger;
	}

	/// <summary>
	/// SetTermbaseSettings is not part of this sequence; the refresh variant keeps an existing
	/// enabled flag.
	/// </summary>
	internal void SetSettings()
	{
		SetGeneralSettings();
		SetTranslationMemorySettings();
		RefreshTermbaseSettings();
	}

	internal void SetTranslationMemorySettings()
	{
		Garletor.ProjectApi.Settings.TranslationMemorySettings settingsGroup = _project.Settings.GetSettingsGroup<Garletor.ProjectApi.Settings.TranslationMemorySettings>();
		ApiClientSdk.StudioBFF.Models.ProjectSettings projectSettings = _languageCloudProject.ProjectSettings;
		try
		{
			// Events stay suspended for the whole batch, and the finally block resumes them even
			// when a conversion throws, so the group is not left suspended.
			settingsGroup.SuspendEvents();
			UpdatePenalitySettings(settingsGroup, projectSettings.StandardPenaltySettings);
			UpdateTUStatusPenaltiesSettings(settingsGroup, projectSettings.TranslationUnitStatusPenaltySettings);
			// Field values and filters are replaced wholesale, not merged with what the project
			// already had.
			settingsGroup.ProjectSettings.Value = GetTMFieldsSettings(projectSettings.FieldUpdateSettings);
			settingsGroup.Filters.Value = GetTMFilterSettings(projectSettings.PenaltyFilterSettings);
		}
		catch (Exception exception)
		{
			_log.Error("An error occurred converting Cloud project settings to TM settings", exception);
		}
		finally
		{
			settingsGroup.ResumeEvents();
		}
	}

	/// <summary>
	/// Each filter is parsed against field definitions built from its own expression, and a null
	/// penalty becomes 0. On the first failure, a null collection included, it logs and returns the
	/// filters converted so far.
	/// </summary>
	private List<Filter> GetTMFilterSettings(ICollection<PenaltyFilter> penaltyFilterSettings)
	{
		List<Filter> list = new List<Filter>();
		try
		{
			foreach (PenaltyFilter penaltyFilterSetting in penaltyFilterSettings)
			{
				list.Add(new Filter(new FilterExpressionParser(GetFieldDefinitions(penaltyFilterSetting.Expression.Fields)).Parse(penaltyFilterSetting.Expression.Value), penaltyFilterSetting.Name, penaltyFilterSetting.Penalty ?? 0));
			}
			return list;
		}
		catch (Exception exception)
		{
			_log.Error("An error occured at converting LC project filter settings", exception);
			return list;
		}
	}

	/// <summary>
	/// Both ids go into the same settings group, which is fetched once per assignment.
	/// </summary>
	internal void SetGeneralSettings()
	{
		_project.Settings.GetSettingsGroup<Garletor.ProjectApi.Implementation.ProjectSettings.ProjectSettings>().AccountId = _languageCloudProject.AccountId;
		_project.Settings.GetSettingsGroup<Garletor.ProjectApi.Implementation.ProjectSettings.ProjectSettings>().ShortAccountId = _languageCloudProject.ShortAccountId;
	}

	/// <summary>
	/// Copies seven standard penalties one-to-one; two names differ: MemoryTagsDeleted feeds the
	/// missing-formatting penalty and TagMismatch the different-formatting one.
	/// </summary>
	private void UpdatePenalitySettings(Garletor.ProjectApi.Settings.TranslationMemorySettings translationMemorySettings, StandardPenaltySettings cloudProjectStandardPenalties)
	{
		translationMemorySettings.MissingFormattingPenalty.Value = cloudProjectStandardPenalties.MemoryTagsDeleted;
		translationMemorySettings.DifferentFormattingPenalty.Value = cloudProjectStandardPenalties.TagMismatch;
		translationMemorySettings.MultipleTranslationsPenalty.Value = cloudProjectStandardPenalties.MultipleTranslations;
		translationMemorySettings.AutoLocalizationPenalty.Value = cloudProjectStandardPenalties.AutoLocalization;
		translationMemorySettings.TextReplacementPenalty.Value = cloudProjectStandardPenalties.TextReplacement;
		translationMemorySettings.AlignmentPenalty.Value = cloudProjectStandardPenalties.Alignment;
		translationMemorySettings.CharacterWidthDifferencePenalty.Value = cloudProjectStandardPenalties.CharacterWidthDifference;
	}

	/// <summary>
	/// Copies the seven TU status penalties one-to-one; a null argument throws and is caught by
	/// SetTranslationMemorySettings.
	/// </summary>
	private void UpdateTUStatusPenaltiesSettings(Garletor.ProjectApi.Settings.TranslationMemorySettings translationMemorySettings, TranslationUnitStatusPenaltySettings cloudProjectTranslationUnitStatusPenalties)
	{
		translationMemorySettings.TranslatedTuStatusPenalty.Value = cloudProjectTranslationUnitStatusPenalties.Translated;
		translationMemorySettings.RejectedTranslationTuStatusPenalty.Value = cloudProjectTranslationUnitStatusPenalties.RejectedTranslation;
		translationMemorySettings.ApprovedTranslationTuStatusPenalty.Value = cloudProjectTranslationUnitStatusPenalties.ApprovedTranslation;
		translationMemorySettings.RejectedSignOffTuStatusPenalty.Value = cloudProjectTranslationUnitStatusPenalties.RejectedSignOff;
		translationMemorySettings.ApprovedSignOffTuStatusPenalty.Value = cloudProjectTranslationUnitStatusPenalties.ApprovedSignOff;
		translationMemorySettings.NotTranslatedTuStatusPenalty.Value = cloudProjectTranslationUnitStatusPenalties.NotTranslated;
		translationMemorySettings.DraftTuStatusPenalty.Value = cloudProjectTranslationUnitStatusPenalties.Draft;
	}

	private FieldDefinitions GetFieldDefinitions(ICollection<FilterExpressionField> filterExpressionFields)
	{
		FieldDefinitions fieldDefinitions = new FieldDefinitions();
		foreach (FilterExpressionField filterExpressionField in filterExpressionFields)
		{
			// The cloud type is matched to the TM enum by name; when that fails it is logged, and
			// the field is still added with the enum's default value.
			if (!Enum.TryParse<Garletor.LanguagePlatform.TranslationMemory.FieldValueType>(filterExpressionField.Type.ToString(), out var result))
			{
				_log.Error("Unknown field type " + filterExpressionField.Type);
			}
			Field item = new Field(filterExpressionField.Name, result);
			fieldDefinitions.Add(item);
		}
		return fieldDefinitions;
	}

	private FieldValues GetTMFieldsSettings(ICollection<ApiClientSdk.StudioBFF.Models.FieldValue> languageCloudProject)
	{
		FieldValues fieldValues = new FieldValues();
		foreach (ApiClientSdk.StudioBFF.Models.FieldValue item in languageCloudProject)
		{
			// Types without a case are skipped silently. Single-value types take the first value,
			// which is null when the list is empty.
			switch (item.Type)
			{
			case ApiClientSdk.StudioBFF.Models.FieldValueType.String:
				fieldValues.Add(new SingleStringFieldValue(item.FieldName, item.Values.FirstOrDefault()));
				break;
			case ApiClientSdk.StudioBFF.Models.FieldValueType.StringCollection:
				fieldValues.Add(new MultipleStringFieldValue(item.FieldName, item.Values));
				break;
			case ApiClientSdk.StudioBFF.Models.FieldValueType.Date:
				// The offset is applied before taking UTC: 10:00 at +02:00 becomes 08:00 UTC. A
				// missing or malformed value throws.
				fieldValues.Add(new DateTimeFieldValue(item.FieldName, DateTimeOffset.Parse(item.Values.FirstOrDefault()).UtcDateTime));
				break;
			case ApiClientSdk.StudioBFF.Models.FieldValueType.Picklist:
				fieldValues.Add(new SinglePicklistFieldValue(item.FieldName, new PicklistItem(item.Values.FirstOrDefault())));
				break;
			case ApiClientSdk.StudioBFF.Models.FieldValueType.PicklistCollection:
				fieldValues.Add(new MultiplePicklistFieldValue(item.FieldName, item.Values.Select<string, PicklistItem>((string v) => new PicklistItem(v)).ToList()));
				break;
			case ApiClientSdk.StudioBFF.Models.FieldValueType.Number:
				// int.Parse throws on an empty or non-integer value; the exception escapes to
				// SetTranslationMemorySettings.
				fieldValues.Add(new IntFieldValue(item.FieldName, int.Parse(item.Values.FirstOrDefault())));
				break;
			}
		}
		return fieldValues;
	}

	internal void SetTermbaseSettings()
	{
		// Without termbase ids the existing terminology settings are left untouched.
		if (_languageCloudProject.TermbasesIds != null && _languageCloudProject.TermbasesIds.Any())
		{
			TermbaseApi.TerminologyProviderSettings settingsGroup = _project.Settings.GetSettingsGroup<TermbaseApi.TerminologyProviderSettings>();
			// This variant always enables the entry, and the order list holds only that one name.
			settingsGroup.Termbases.Value = GetLCTerminologyTermbases(enabled: true);
			settingsGroup.TermbasesOrder.Value = new List<string> { "GARLETOR Language Cloud Terminology" };
		}
	}

	internal void RefreshTermbaseSettings()
	{
		if (_languageCloudProject.TermbasesIds != null && _languageCloudProject.TermbasesIds.Any())
		{
			TermbaseApi.TerminologyProviderSettings settingsGroup = _project.Settings.GetSettingsGroup<TermbaseApi.TerminologyProviderSettings>();
			// Keeps the current choice: false only when an entry with this name already exists and
			// is disabled; true when there is no list, no such entry, or it is enabled.
			bool enabled = settingsGroup.Termbases.Value == null || settingsGroup.Termbases.Value.Where((Termbase t) => t.Name.Equals("GARLETOR Language Cloud Terminology")).FirstOrDefault()?.Enabled != false;
			// The single generated entry replaces the whole termbase list.
			settingsGroup.Termbases.Value = GetLCTerminologyTermbases(enabled);
			settingsGroup.TermbasesOrder.Value = new List<string> { "GARLETOR Language Cloud Terminology" };
		}
	}

	private List<Termbase> GetLCTerminologyTermbases(bool enabled)
	{
		// Each cloud termbase id becomes an enabled entry whose tenant is the project's account
		// id.
		List<ProjectTermbase> source = new List<ProjectTermbase>();
		foreach (string termbasesId in _languageCloudProject.TermbasesIds)
		{
			source.Add(new ProjectTermbase
			{
				Id = termbasesId,
				Disabled = false,
				Tenant = _languageCloudProject.AccountId
			});
		}
		// The JSON has the form {termbases:[...]} shaped by TermbaseResolver, then its UTF-8 bytes
		// are Base64-encoded for the path's query.
		string text = Base64Encode(Newtonsoft.Json.JsonConvert.SerializeObject(new { termbases = source }, new Newtonsoft.Json.JsonSerializerSettings
		{
			ContractResolver = new TermbaseResolver()
		}));
		// The path is built from scheme, timestamp, Base64 query, a "\%\" separator and the entry
		// name; because the timestamp is part of it, the path changes on every call.
		Garletor.MultiTerm.Core.Settings.TermbaseSettings obj = new Garletor.MultiTerm.Core.Settings.TermbaseSettings
		{
			IsCustom = true,
			Local = false,
			Path = "languagecloud.terminology://" + GetTimestamp() + "/?termbasesV1=" + text + "\\%\\GARLETOR Language Cloud Terminology"
		};
		System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(Garletor.MultiTerm.Core.Settings.TermbaseSettings));
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		// The XML text of these settings becomes the entry's SettingsXml.
		xmlSerializer.Serialize(new System.IO.StringWriter(stringBuilder), obj);
		return new List<Termbase>
		{
			new Termbase
			{
				Enabled = enabled,
				Name = "GARLETOR Language Cloud Terminology",
				SettingsXml = stringBuilder.ToString()
			}
		};
	}

	private string GetTimestamp()
	{
		// Ticks since 1970 divided by 10,000,000 give whole seconds, truncated. The date string
		// reads the same in month-first and day-first order.
		long num = DateTime.UtcNow.Ticks - DateTime.Parse("01/01/1970 00:00:00").Ticks;
		num /= 10000000;
		return num.ToString();
	}

	private string Base64Encode(string plainText)
	{
		// UTF-8 bytes in standard Base64, with '+', '/' and '=' padding.
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes(plainText);
		return System.Convert.ToBase64String(bytes);
	}
}
