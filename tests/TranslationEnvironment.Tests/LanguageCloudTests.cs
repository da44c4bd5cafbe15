using Garletor.Core.PluginFramework;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Integration;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Tests;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings;
using Xunit;

namespace TranslationEnvironment.Tests
{
	/// <summary>
	/// The language cloud part (320) over the file-type engine: a cloud project names each of its file types by the
	/// component builder it was made with, a template or an installed type. The file types are those the build's
	/// plug-ins declare in bin/Plugins.
	/// </summary>
	public class LanguageCloudTests
	{
		public LanguageCloudTests()
		{
			PluginManager.DefaultPluginRegistry = PluginManager.CreatePluginRegistry(new DefaultPluginLocator(Programs.Bin));
		}

		[Fact]
		public void FileTypeComponentBuilderProviderFindsTheBuilderACloudFileTypeNamesAmongTemplatesAndInstalledTypes()
		{
			var manager = new PocoFilterManager(true);
			var provider = new FileTypeComponentBuilderProvider();

			var template = provider.GetFileTypeComponentBuilder(manager, "Delimited Text v 2.0.0.0");
			Assert.Equal("Delimited Text v 2.0.0.0", template.BuildFileTypeInformation(string.Empty).FileTypeDefinitionId.Id);
			Assert.Same(manager, template.FileTypeManager);

			var json = manager.FindFileTypeDefinition(new FileTypeDefinitionId("Json v 1.0.0.0"));
			Assert.Same(json.ComponentBuilder, provider.GetFileTypeComponentBuilder(manager, "Json v 1.0.0.0"));
			Assert.Null(provider.GetFileTypeComponentBuilder(manager, "No Such Type v 1.0.0.0"));
		}
	}
}
