/*
 * Tests building a project package: analysis bands kept sorted by minimum match value, language
 * files attached to their project file by guid, and settings bundles stored as XML under a given
 * guid.
 */
using System;
using System.Linq;
using Garletor.Core.Package;
using Garletor.Core.Settings;
using Xunit;

namespace Garletor.Core.Tests
{
    public class PackageTests
    {
        [Fact]
        public void PackagesCollectSortedBandsFilesAndSettingsAsXml()
        {
            var builder = new PackageProjectBuilder(PackageType.ProjectPackage, "en-US");
            builder.AddAnalysisBand(new AnalysisBand { MinimumMatchValue = 95 });
            builder.AddAnalysisBand(new AnalysisBand { MinimumMatchValue = 50 });
            // Bands added as 95 and then 50 come out as 50, 95.
            Assert.Equal(new[] { 50, 95 }, builder.Result.AnalysisBands.Select(b => b.MinimumMatchValue));

            var file = new ProjectFile { Guid = Guid.NewGuid() };
            builder.AddProjectFile(file);
            builder.AddLanguageFile(file.Guid, new LanguageFile());
            Assert.Single(file.LanguageFiles);
            // A language file for a guid that names no added project file is refused.
            Assert.Throws<ArgumentException>(() => builder.AddLanguageFile(Guid.NewGuid(), new LanguageFile()));

            var settings = SettingsUtil.CreateSettingsBundle();
            settings.GetSettingsGroup("Analysis").GetSetting<int>("Threshold").Value = 70;
            var id = Guid.NewGuid();
            builder.AddSettingsBundle(settings, id);
            var bundle = builder.Result.SettingsBundles.Single();
            Assert.Equal(id, bundle.Guid);
            // The bundle's settings are carried as an XML element, so the changed group and its
            // setting are found by XPath.
            Assert.Equal("Threshold", bundle.Any.SelectSingleNode("SettingsGroup[@Id='Analysis']/Setting/@Id")?.Value);
        }
    }
}
