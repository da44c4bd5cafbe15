/*
 * Tests the glossary plug-in from two sides. One side goes through the plug-in registry built over
 * the test programs' bin folder, checking the plug-in's actions, icons and ribbon group, and the
 * framework's check on unnamed command bar items. The other side calls the plug-in's own classes
 * on a file-based project's termbase configuration and on a small bilingual file the test writes.
 * Each project test works inside a ProjectApi instance, whose Folder holds every file the test
 * writes and which the using block disposes at the end.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.MultiTerm.Tools.GlossaryPlugin.Core;
using Garletor.MultiTerm.Tools.GlossaryPlugin.Sdlxliff;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Xunit;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// The glossary plug-in (228): its actions as the program's plug-in registry finds them, and its work on a project's
    /// termbases and bilingual files.
    /// </summary>
    public class GlossaryPluginTests
    {
        /// <summary>
        /// Actions are picked by the plug-in's id and sorted by the ZIndex of their layout
        /// attribute, so the expected id list is in ZIndex order; Single throws if an action has no
        /// ActionLayoutAttribute or more than one.
        /// </summary>
        [Fact]
        public void The_plugin_registry_finds_the_glossary_actions_in_their_ribbon_group_with_their_icons()
        {
            var registry = PluginManager.CreatePluginRegistry(new DefaultPluginLocator(Garletor.Tests.Programs.Bin));

            var actions = registry.GetExtensionPoint<ActionAttribute>().Extensions
                .Where(extension => extension.Plugin.Id.Id == "Garletor.MultiTerm.Tools.GlossaryPlugin")
                .OrderBy(extension => extension.GetAuxiliaryExtensionAttributes<ActionLayoutAttribute>().Single().ZIndex).ToList();

            Assert.Equal(new[] { "StartGlossaryConverterAction", "GlossaryCleanupAction", "GlossaryExportAction", "GlossaryImportAction", "GlossaryAddComplexAction", "GlossaryAddSimpleAction" },
                actions.Select(extension => extension.ExtensionAttribute.Id));
            // Each action's Icon names a resource of the plug-in, and that resource must load as
            // an Icon.
            Assert.All(actions, extension => Assert.NotNull(extension.Plugin.GetPluginResource<Icon>(((ActionAttribute)extension.ExtensionAttribute).Icon)));
            Assert.All(actions, extension => Assert.Equal("ProjectGlossariesGroup", extension.GetAuxiliaryExtensionAttributes<ActionLayoutAttribute>().Single().LocationByType.Name));
            // After sorting, index 3 is GlossaryImportAction, so this checks its display name.
            Assert.Equal("Glossary import", actions[3].ExtensionAttribute.Name);
            Assert.Equal("Project glossaries", registry.GetExtensionPoint<RibbonGroupAttribute>().Extensions
                .Single(extension => extension.ExtensionAttribute.Id == "ProjectGlossariesGroup").ExtensionAttribute.Name);
        }

        /// <summary>
        /// The plug-in framework leaves out a command bar item without a name (the glossary plug-in's name theirs);
        /// a named one passes its check.
        /// </summary>
        [Fact]
        public void A_command_bar_item_without_a_name_fails_the_plugin_frameworks_check()
        {
            // typeof(object) and an empty auxiliary attribute array give the context nothing to
            // judge but the attribute itself, so the missing Name is the only thing left to fail.
            var unnamed = new Garletor.Core.PluginFramework.Validation.ExtensionValidationContext(new RibbonGroupAttribute("Unnamed"), typeof(object), new AuxiliaryExtensionAttribute[0]);
            Assert.False(unnamed.Validate());
            // Assert.Single also requires exactly one error, and that error must begin with this
            // code.
            Assert.StartsWith("PFV002", Assert.Single(unnamed.Errors));

            var named = new Garletor.Core.PluginFramework.Validation.ExtensionValidationContext(new RibbonGroupAttribute("Named") { Name = "Named group" }, typeof(object), new AuxiliaryExtensionAttribute[0]);
            Assert.True(named.Validate());
        }

        [Fact]
        public void The_cleaner_takes_the_termbases_whose_files_are_gone_out_of_the_project()
        {
            using (var api = new ProjectApi())
            {
                var project = new FileBasedProject(new ProjectInfo
                {
                    Name = "Glossaries", LocalProjectFolder = Path.Combine(api.Folder, "Glossaries"),
                    SourceLanguage = ProjectApi.English, TargetLanguages = new[] { ProjectApi.German },
                });
                var kept = Path.Combine(api.Folder, "Kept.sdltb");
                var gone = Path.Combine(api.Folder, "Gone.sdltb");
                // Only the kept termbase gets a file on disk (an empty one); the gone one goes
                // into the configuration with no file behind it.
                File.WriteAllText(kept, "");
                var termbases = project.GetTermbaseConfiguration();
                termbases.Termbases.Add(new LocalTermbase(kept));
                termbases.Termbases.Add(new LocalTermbase(gone));
                project.UpdateTermbaseConfiguration(termbases);

                // Only the path with no file counts as unused; Remove returns how many termbases
                // it took out, here one.
                Assert.Equal(new[] { gone }, GlossaryCleaner.GetUnusedGlossaries(project));
                Assert.Equal(1, GlossaryCleaner.Remove(project, GlossaryCleaner.GetUnusedGlossaries(project)));

                // Reading the configuration back shows that the removal reached the project, and a
                // second search finds nothing more to remove.
                Assert.Equal(new[] { kept }, project.GetTermbaseConfiguration().Termbases.OfType<LocalTermbase>().Select(termbase => termbase.FilePath));
                Assert.Empty(GlossaryCleaner.GetUnusedGlossaries(project));
                // Without the glossary converter (not installed here) an import names the termbase it could not make.
                Assert.Equal(new[] { string.Format(Garletor.MultiTerm.Tools.GlossaryPlugin.Resources.Resources.ErrFileNotFound, Path.Combine(api.Folder, "Terms.sdltb")) },
                    new GlossaryImporter().Import(project, new[] { Path.Combine(api.Folder, "Terms.csv") }));
            }
        }

        [Fact]
        public void The_bilingual_file_reader_gives_each_segments_text_and_leaves_out_untranslatable_units()
        {
            using (var api = new ProjectApi())
            {
                var file = Path.Combine(api.Folder, "a.sdlxliff");
                // Unit 1 splits into two mrk segments: the first holds a g tag and only the second
                // has a target. Unit 2 is marked translate='no'. Unit 3 has no seg-source, so its
                // whole source is one segment.
                File.WriteAllText(file, "<xliff xmlns='urn:oasis:names:tc:xliff:document:1.2'><file><body>"
                    + "<trans-unit id='1'><source>Load the printer. Close it.</source><seg-source><mrk mtype='seg' mid='1'>Load the <g id='b'>printer</g>.</mrk> <mrk mtype='seg' mid='2'>Close it.</mrk></seg-source>"
                    + "<target><mrk mtype='seg' mid='2'>Schließen.</mrk></target></trans-unit>"
                    + "<trans-unit id='2' translate='no'><source>Skip</source></trans-unit>"
                    + "<trans-unit id='3'><source>Paper</source></trans-unit></body></file></xliff>");
                // With StripTags on, the g element's markup goes and its text stays, so the first
                // segment reads "Load the printer.".
                var tm = new SdlxliffTm { StripTags = true };
                tm.Open(file);

                // There are four reads for three segments: the fourth call comes after the end and
                // gives null, which the ?. in the source check allows for; the target check takes
                // only the first three.
                var units = Enumerable.Range(0, 4).Select(i => tm.NextTu()).ToList();
                tm.Close();

                Assert.Equal(new[] { "Load the printer.", "Close it.", "Paper", null }, units.Select(unit => unit?.Source));
                Assert.Equal(new[] { null, "Schließen.", null }, units.Take(3).Select(unit => unit.Target));
            }
        }
    }
}
