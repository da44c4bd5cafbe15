using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Enterprise.Api.Connection;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// The translation provider manager that <see cref="TranslationProviderManagerFactory"/> hands out (it is
	/// named in the assembly's Spring file): it opens and creates file-based translation memories and knows
	/// the translation provider factories that the modules register in the program's container and those
	/// the plug-ins declare.
	/// Server-based memories are opened through a <see cref="TranslationProviderServer"/> over the server
	/// connection's client; the manager's own server connections, cascades, templates and machine translation
	/// servers have no caller in the program and are not written: those calls throw
	/// <see cref="NotSupportedException"/>.
	/// </summary>
	public class TranslationProviderManager : ITranslationProviderManager
	{
		private static readonly object SyncRoot = new object();
		private static ITranslationProviderFactory[] _translationProviderFactories;
		private static ITranslationProviderWinFormsUI[] _translationProviderWinFormsUIs;

		/// <summary>
		/// The translation provider factories the modules register in the program's container
		/// (<see cref="StudioPluginManager"/>), asked each time, as the container may be set up after the first
		/// lookup, then those the plug-ins in the default plug-in registry declare, one instance each, made on
		/// first use. The container's come first: a plug-in's factory may claim a wider address (the cloud
		/// machine translation plug-in takes every "languagecloud." scheme, "languagecloud.translation." too).
		/// </summary>
		public static ITranslationProviderFactory[] GetTranslationProviderFactories()
		{
			return StudioPluginManager.ResolveAllRegistered<ITranslationProviderFactory>().Concat(GetPluginTranslationProviderFactories()).ToArray();
		}

		private static ITranslationProviderFactory[] GetPluginTranslationProviderFactories()
		{
			lock (SyncRoot)
			{
				if (_translationProviderFactories == null)
				{
					IExtensionPoint extensionPoint = PluginManager.DefaultPluginRegistry.GetExtensionPoint<TranslationProviderFactoryAttribute>();
					_translationProviderFactories = extensionPoint.Extensions
						.Select(extension => extension.CreateInstance())
						.OfType<ITranslationProviderFactory>()
						.ToArray();
				}
				return _translationProviderFactories;
			}
		}

		/// <summary>The first factory that supports the URI, or null.</summary>
		public static ITranslationProviderFactory GetTranslationProviderFactory(Uri translationProviderUri)
		{
			if (translationProviderUri == null)
				throw new ArgumentNullException(nameof(translationProviderUri));
			return GetTranslationProviderFactories().FirstOrDefault(factory => factory.SupportsTranslationProviderUri(translationProviderUri));
		}

		/// <summary>
		/// The translation provider user interfaces the plug-ins in the default plug-in registry declare, one
		/// instance each, made on first use.
		/// </summary>
		public static ITranslationProviderWinFormsUI[] GetTranslationProviderWinFormsUIs()
		{
			lock (SyncRoot)
			{
				if (_translationProviderWinFormsUIs == null)
				{
					IExtensionPoint extensionPoint = PluginManager.DefaultPluginRegistry.GetExtensionPoint<TranslationProviderWinFormsUiAttribute>();
					_translationProviderWinFormsUIs = extensionPoint.Extensions
						.Select(extension => extension.CreateInstance())
						.OfType<ITranslationProviderWinFormsUI>()
						.ToArray();
				}
				return _translationProviderWinFormsUIs;
			}
		}

		/// <summary>The first user interface that supports the URI, or null.</summary>
		public static ITranslationProviderWinFormsUI GetTranslationProviderWinFormsUI(Uri translationProviderUri)
		{
			if (translationProviderUri == null)
				throw new ArgumentNullException(nameof(translationProviderUri));
			return GetTranslationProviderWinFormsUIs().FirstOrDefault(ui => ui.SupportsTranslationProviderUri(translationProviderUri));
		}

		public ITranslationProviderFactory[] TranslationProviderFactories => GetTranslationProviderFactories();

		public IFileBasedTranslationMemory OpenFileBasedTranslationMemory(string pathToFile)
		{
			return OpenFileBasedTranslationMemory(pathToFile, true);
		}

		public IFileBasedTranslationMemory OpenFileBasedTranslationMemory(string pathToFile, bool valididate)
		{
			if (string.IsNullOrEmpty(pathToFile))
				throw new ArgumentNullException(nameof(pathToFile));
			return File.Exists(pathToFile) ? new FileBasedTranslationMemory(pathToFile) : null;
		}

		public IFileBasedTranslationMemory CreateFileBasedTranslationMemory(string filePath, string description,
			CultureInfo sourceLanguage, CultureInfo targetLanguage, FuzzyIndexes indexes, BuiltinRecognizers recognizers)
		{
			return new FileBasedTranslationMemory(filePath, description, sourceLanguage, targetLanguage, indexes, recognizers);
		}

		public ITranslationProviderServer Connect(IServerConnection connection)
		{
			throw NotWritten("server-based translation memories");
		}

		public IServerBasedTranslationMemory OpenServerBasedTranslationMemory(IServerConnection connection, Guid translationMemoryId)
		{
			throw NotWritten("server-based translation memories");
		}

		public IServerBasedTranslationMemory OpenServerBasedTranslationMemory(IServerConnection connection, Guid translationMemoryId, string name, Guid organizationId)
		{
			throw NotWritten("server-based translation memories");
		}

		public IFileBasedLanguageResourceGroupTemplate CreateFileBasedLanguageResourceGroupTemplate()
		{
			throw NotWritten("language resource templates");
		}

		public IFileBasedLanguageResourceGroupTemplate OpenFileBasedLanguageResourceGroupTemplate(string pathToFile)
		{
			throw NotWritten("language resource templates");
		}

		public ITranslationProviderCascade CreateTranslationProviderCascade(Guid id, string name, LanguagePair languagePair)
		{
			throw NotWritten("translation provider cascades");
		}

		public ITranslationMemoryTemplate CreateTranslationMemoryTemplate(string name)
		{
			throw NotWritten("translation memory templates");
		}

		public ITranslationMemoryTemplate OpenTranslationMemoryTemplate(string pathToFile)
		{
			throw NotWritten("translation memory templates");
		}

		public IMachineTranslationServerConnection CreateMachineTranslationServerConnection()
		{
			throw NotWritten("machine translation servers");
		}

		public IMachineTranslationServer Connect(IMachineTranslationServerConnection serverConnection, LanguagePair languageDirection)
		{
			throw NotWritten("machine translation servers");
		}

		public IDefaultLanguageResourceProvider GetDefaultLanguageResourceProvider()
		{
			throw NotWritten("default language resources");
		}

		private static NotSupportedException NotWritten(string what)
		{
			return new NotSupportedException("The translation provider manager does not offer " + what + ".");
		}
	}
}
