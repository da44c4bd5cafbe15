using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using ITranslationMemory = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationMemory;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ServerBasedTranslationMemoryWizard
{
	/// <summary>
	/// What the wizard that creates a memory on a translation memory server gathers on its pages: the server and the
	/// organization the memory goes into, its name, description and copyright, the server's container that holds its
	/// data, its language directions, its fields template and language resources template (templates kept on the
	/// server) and the memory whose settings it starts from. Its last page runs
	/// <see cref="CreateTranslationMemoryJobRequest"/>, which creates the memory on the server through the server's
	/// translation memory client and lists it in the manager.
	/// </summary>
	public class ServerBasedTranslationMemoryWizardData : AbstractWizardData, INotifyPropertyChanged
	{
		private Uri _server;
		private TranslationProviderServer _translationProviderServer;
		private ITranslationMemory _templateTranslationMemory;

		public ServerBasedTranslationMemoryWizardData(ITranslationMemoryManagementService service)
		{
			Service = service;
			Name = string.Empty;
			CanChangeLanguages = true;
			TranslationMemoryLanguageDirections = new LanguagePair[0];
			FuzzyIndexes = FuzzyIndexes.SourceWordBased | FuzzyIndexes.TargetWordBased;
			Recognizers = BuiltinRecognizers.RecognizeAll;
			Fields = new List<FieldDefinition>();
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public ITranslationMemoryManagementService Service { get; }

		/// <summary>
		/// The address of the server the memory is created on; setting another gives another
		/// <see cref="TranslationProviderServer"/>, and the pages that read the server's templates read them again.
		/// </summary>
		public Uri Server
		{
			get { return _server; }
			set
			{
				if (Equals(_server, value))
				{
					return;
				}
				_server = value;
				_translationProviderServer = null;
				Container = null;
				FieldsTemplate = null;
				LanguageResourcesTemplate = null;
				OnPropertyChanged(nameof(Server));
			}
		}

		/// <summary>
		/// The server the memory is created on, over the translation memory client the server connection makes for
		/// <see cref="Server"/> (signed in as the user the connection keeps for it).
		/// </summary>
		public TranslationProviderServer TranslationProviderServer
		{
			get
			{
				if (_translationProviderServer == null && _server != null)
				{
					_translationProviderServer = new TranslationProviderServer(_server, TranslationMemoryAdminstrationClientFactory.Create(_server.AbsoluteUri));
				}
				return _translationProviderServer;
			}
			set
			{
				_translationProviderServer = value;
				_server = value?.Uri;
				OnPropertyChanged(nameof(Server));
			}
		}

		/// <summary>The path of the organization the memory goes into.</summary>
		public string OrganizationPath { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public string Copyright { get; set; }

		/// <summary>The server's container that keeps the memory's data; the server's first one when none is picked.</summary>
		public TranslationMemoryContainer Container { get; set; }

		public bool CanChangeLanguages { get; set; }

		public ILanguageDirection[] AvailableLanguageDirections { get; set; }

		/// <summary>The language directions the memory is created with.</summary>
		public LanguagePair[] TranslationMemoryLanguageDirections { get; set; }

		public FuzzyIndexes FuzzyIndexes { get; set; }

		public BuiltinRecognizers Recognizers { get; set; }

		public WordCountFlags? WordCountFlags { get; set; }

		/// <summary>
		/// The server's fields template the memory takes its fields from; the server's first one when none is picked.
		/// </summary>
		public ServerBasedFieldsTemplate FieldsTemplate { get; set; }

		/// <summary>The fields shown on the fields page when no template is picked.</summary>
		public IList<FieldDefinition> Fields { get; private set; }

		/// <summary>
		/// The server's language resources template the memory takes its language resources from; the server's first
		/// one when none is picked.
		/// </summary>
		public ServerBasedLanguageResourcesTemplate LanguageResourcesTemplate { get; set; }

		/// <summary>The memory created, once <see cref="CreateTranslationMemoryJobRequest"/> has run.</summary>
		public ITranslationMemoryManagementObject TranslationMemory { get; private set; }

		/// <summary>
		/// A memory whose settings the new one starts from: its language directions, copyright, fuzzy indexes,
		/// recognizers and word count flags, and, for a memory on the same server, its templates.
		/// </summary>
		public ITranslationMemory TemplateTranslationMemory
		{
			get { return _templateTranslationMemory; }
			set
			{
				_templateTranslationMemory = value;
				if (value != null)
				{
					if (CanChangeLanguages || TranslationMemoryLanguageDirections.Length == 0)
					{
						TranslationMemoryLanguageDirections = value.LanguageDirections
							.Select(ld => new LanguagePair(ld.SourceLanguage, ld.TargetLanguage)).ToArray();
					}
					Copyright = value.Copyright;
					FuzzyIndexes = value.FuzzyIndexes;
					Recognizers = value.Recognizers;
					WordCountFlags = value.WordCountFlags;
					if (value is ServerBasedTranslationMemory serverBasedTranslationMemory
						&& Equals(serverBasedTranslationMemory.TranslationProviderServer.Uri, Server))
					{
						FieldsTemplate = serverBasedTranslationMemory.FieldsTemplate;
						LanguageResourcesTemplate = serverBasedTranslationMemory.LanguageResourcesTemplate;
					}
				}
				OnPropertyChanged(nameof(TemplateTranslationMemory));
			}
		}

		private void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Creates the memory the wizard data describes on its server, in its organization, then lists it in the
		/// translation memory manager; the data's <see cref="TranslationMemory"/> is the memory listed.
		/// </summary>
		public class CreateTranslationMemoryJobRequest : AbstractJobRequest
		{
			private readonly ServerBasedTranslationMemoryWizardData _data;

			public CreateTranslationMemoryJobRequest(ServerBasedTranslationMemoryWizardData data)
				: base(StringResources.ServerBasedTranslationMemoryWizard_CreatingPage_Name, true)
			{
				_data = data;
			}

			public override void Execute(IJobExecutionContext context)
			{
				TranslationProviderServer server = _data.TranslationProviderServer;
				if (server == null)
				{
					throw new InvalidOperationException(StringResources.ServerBasedTranslationMemoryWizard_NoServer);
				}
				if (_data.TranslationMemoryLanguageDirections.Length == 0)
				{
					throw new InvalidOperationException(StringResources.ServerBasedTranslationMemoryWizard_NoLanguageDirections);
				}
				context.ReportProgress(0, _data.Name);

				var translationMemory = new ServerBasedTranslationMemory(server)
				{
					Name = _data.Name,
					Description = _data.Description,
					Copyright = _data.Copyright,
					ParentResourceGroupPath = _data.OrganizationPath,
					FuzzyIndexes = _data.FuzzyIndexes,
					Recognizers = _data.Recognizers,
					Container = _data.Container ?? First(server.GetContainers(), "Container"),
					FieldsTemplate = _data.FieldsTemplate ?? First(server.GetFieldsTemplates(), "FieldsTemplate"),
					LanguageResourcesTemplate = _data.LanguageResourcesTemplate ?? First(server.GetLanguageResourcesTemplates(), "LanguageResourcesTemplate")
				};
				if (_data.WordCountFlags.HasValue)
				{
					translationMemory.WordCountFlags = _data.WordCountFlags.Value;
				}
				foreach (LanguagePair languagePair in _data.TranslationMemoryLanguageDirections)
				{
					translationMemory.LanguageDirections.Add(new ServerBasedTranslationMemoryLanguageDirection
					{
						SourceLanguage = languagePair.SourceCulture,
						TargetLanguage = languagePair.TargetCulture
					});
				}
				context.ReportProgress(20, _data.Name);
				translationMemory.Save();
				context.ReportProgress(80, _data.Name);

				_data.TranslationMemory = ((TranslationMemoryManagementService)_data.Service).OpenServerBasedTranslationMemory(translationMemory);
				context.ReportProgress(100, _data.Name);
			}

			/// <summary>The first the server holds; the server holds none throws, naming what it lacks.</summary>
			private static T First<T>(IEnumerable<T> items, string what) where T : class
			{
				T first = items.FirstOrDefault();
				if (first == null)
				{
					throw new InvalidOperationException(string.Format(StringResources.ServerBasedTranslationMemoryWizard_ServerHoldsNone, what));
				}
				return first;
			}
		}
	}
}
