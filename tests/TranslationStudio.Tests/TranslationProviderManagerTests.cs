/*
 * Registers the test assembly itself as a plug-in that declares one Windows Forms provider user
 * interface, builds a plug-in registry for it, and checks that the lookup by URI returns that
 * interface for its scheme and null for another. CreateRegistry writes the attribute's resource
 * names to a temporary resx and generates the assembly's manifest from it. It then points a
 * file-system locator at the Plugins folder beside the assembly.
 */
using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Build;
using Garletor.Core.PluginFramework.Integration;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Xunit;

// The test assembly is a plug-in of its own: it declares the provider user interface below.
[assembly: Plugin("TranslationStudioTests_Name")]

namespace Garletor.TranslationStudio.Tests
{
	/// <summary>
	/// The Id, Name and Description values are resource keys; CreateRegistry writes a string for
	/// each of them and for the assembly's plug-in name.
	/// </summary>
	[TranslationProviderWinFormsUi(Id = "TestProviderUi", Name = "TestProviderUi_Name", Description = "TestProviderUi_Description")]
	public class TestProviderUi : ITranslationProviderWinFormsUI
	{
		public string TypeName => "Test";
		public string TypeDescription => "Test provider";
		public bool SupportsEditing => false;
		/// <summary>
		/// This is the only non-stub member the test relies on: the interface claims just URIs with
		/// the test.mt scheme.
		/// </summary>
		public bool SupportsTranslationProviderUri(Uri translationProviderUri) => translationProviderUri.Scheme == "test.mt";
		public ITranslationProvider[] Browse(IWin32Window owner, LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore) => null;
		public bool Edit(IWin32Window owner, ITranslationProvider translationProvider, LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore) => false;
		public bool GetCredentialsFromUser(IWin32Window owner, Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore) => false;
		public TranslationProviderDisplayInfo GetDisplayInfo(Uri translationProviderUri, string translationProviderState) => null;
	}

	public class TranslationProviderManagerTests
	{
		private static IPluginRegistry CreateRegistry()
		{
			// Uses the base directory with the assembly's file name rather than the assembly's
			// full location.
			string assemblyPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(typeof(TestProviderUi).Assembly.Location));
			string resxFolder = Path.Combine(Path.GetTempPath(), "TranslationStudio.Tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(resxFolder);
			try
			{
				string resxPath = Path.Combine(resxFolder, "PluginResources.resx");
				using (var writer = new ResXResourceWriter(resxPath))
				{
					writer.AddResource("TranslationStudioTests_Name", "Translation studio tests");
					writer.AddResource("TestProviderUi_Name", "Test provider UI");
					writer.AddResource("TestProviderUi_Description", "A provider user interface of the tests");
				}
				Assert.True(new ManifestGenerator().GenerateManifest(assemblyPath, resxFolder, resxPath));
			}
			finally
			{
				// The resx folder is needed only while the manifest is generated.
				Directory.Delete(resxFolder, true);
			}
			string plugins = Path.Combine(Path.GetDirectoryName(assemblyPath), "Plugins");
			return PluginManager.CreatePluginRegistry(new FileSystemPluginLocator(plugins), null, null, new DefaultPluginTypeLoader(), null, null);
		}

		[Fact]
		public void TheUserInterfaceOfAProviderIsTheFirstPlugInThatSupportsItsUri()
		{
			PluginManager.DefaultPluginRegistry = CreateRegistry();
			try
			{
				Assert.IsType<TestProviderUi>(TranslationProviderManager.GetTranslationProviderWinFormsUI(new Uri("test.mt://engine")));
				Assert.Null(TranslationProviderManager.GetTranslationProviderWinFormsUI(new Uri("other://engine")));
			}
			finally
			{
				// Clears the static default registry so later tests do not see this one.
				PluginManager.DefaultPluginRegistry = null;
			}
		}
	}
}
