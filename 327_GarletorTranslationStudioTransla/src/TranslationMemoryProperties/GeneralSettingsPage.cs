using System;
using System.IO;
using System.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager.Interface;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.TranslationStudio.TranslationMemoryManager.Controls;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties
{
	public class GeneralSettingsPage : AbstractTranslationMemorySettingsPage
	{
		private GeneralTranslationMemorySetupControl _control;

		#region AbstractTranslationProviderSettingsPage Members

		public override object GetControl()
		{
			if (_control == null)
			{
				var translationProviderService = GlobalServices.Context.GetService<ITranslationProviderService>();
				_control = new GeneralTranslationMemorySetupControl
					{
						ReadOnly = Context.ReadOnly || !TranslationMemoryUtil.HasPermission(TranslationMemory, translationProviderService.TranslationProviderCredentialStore, "tm.edit", false)
					};

				// The control is filled only on first creation; later calls return the already
				// filled instance unchanged.
				ResetToDefaults();
			}

			return _control;
		}

		public override void ResetToDefaults()
		{
			var translationMemory = TranslationMemory;
			_control.TranslationMemoryName = translationMemory.Name;
			_control.TranslationMemoryDescription = translationMemory.Description;
			_control.TranslationMemoryCopyright = translationMemory.Copyright;
			// True only when the TargetCharacterBased bit is set in the FuzzyIndexes flags; any
			// other bits are ignored.
			_control.CreateCharacterBasedIndices = (translationMemory.FuzzyIndexes & FuzzyIndexes.TargetCharacterBased) != 0;
			_control.TranslationUnits = translationMemory.GetTranslationUnitCount();
			_control.CreatedAt = translationMemory.CreationDate.ToLocalTime();
			_control.CreatedBy = translationMemory.CreationUserName;
			var translationMemoryInformation = translationMemory as ServerBasedTranslationMemory;
			if (translationMemoryInformation != null)
			{
				// Only the host part of the server Uri is shown, so the scheme, port and path are
				// dropped.
				_control.TranslationMemoryServer = translationMemoryInformation.TranslationProviderServer.Uri.Host;
				_control.TranslationMemoryLocation = translationMemoryInformation.ParentResourceGroupPath;
				_control.TranslationMemoryContainer = translationMemoryInformation.Container.Name;
			}
			else
			{
				var fileBasedTranslationMemory = translationMemory as FileBasedTranslationMemory;
				if (fileBasedTranslationMemory != null)
				{
					_control.SourceLanguage = (CultureInfo)fileBasedTranslationMemory.LanguageDirection.SourceLanguage;
					_control.TargetLanguage = (CultureInfo)fileBasedTranslationMemory.LanguageDirection.TargetLanguage;
					var mo = Context.TranslationMemoryManagementObject;
					// The location is the directory that holds the memory's file, found from the
					// management object's Uri.
					_control.TranslationMemoryLocation = Path.GetDirectoryName(FileBasedTranslationMemory.GetFileBasedTranslationMemoryFilePath(mo.Uri));
				}
				else 
					throw new Exception(StringResources.TmMustBeFileBasedOrServerBased);
			}
		}

		public override void Save()
		{
			TranslationMemory.Description = _control.TranslationMemoryDescription;
			TranslationMemory.Copyright = _control.TranslationMemoryCopyright;

			var serverBasedTranslationMemory = TranslationMemory as ServerBasedTranslationMemory;
			if(serverBasedTranslationMemory != null)
			{
				var serverTm = serverBasedTranslationMemory.TranslationProviderServer.GetTranslationMemory(serverBasedTranslationMemory.Id, Garletor.LanguagePlatform.TranslationMemoryApi.TranslationMemoryProperties.None);
				// Only the counts are compared: if the local copy has 3 definitions and the server
				// has 4, the local list is cleared and refilled with the server's 4; equal counts
				// leave the local list as it is, even if its contents differ.
				if (serverBasedTranslationMemory.FieldDefinitions.Count != serverTm.FieldDefinitions.Count)
				{
					serverBasedTranslationMemory.FieldDefinitions.Clear();
					foreach (var fieldDefinition in serverTm.FieldDefinitions)
					{
						serverBasedTranslationMemory.FieldDefinitions.Add(fieldDefinition);
					}
				}
				if (serverBasedTranslationMemory.LanguageResourceBundles.Count != serverTm.LanguageResourceBundles.Count)
				{
					serverBasedTranslationMemory.LanguageResourceBundles.Clear();
					foreach (var bundle in serverTm.LanguageResourceBundles)
					{
						serverBasedTranslationMemory.LanguageResourceBundles.Add(bundle);
					}
				}
			}
			// Runs for every kind of memory, after any server resync.
			TranslationMemory.Save();
		}

		public override void Dispose()
		{
			// The null check lets Dispose run before GetControl or more than once, and clearing
			// the field makes the next GetControl build a new control.
			if(_control != null)
			{
				_control.Dispose();
				_control = null;
			}
		}

		#endregion
	}
}
