/*
 * Builds project cascades from a project's translation provider settings and checks which
 * providers each language direction gets, in what order, with what entry type and penalty. The
 * nested Engine stands in for a machine translation provider that supports only the target
 * languages it is given. Entry and Describe keep the tests short: one builds a cascade entry item
 * with a chosen penalty, the other prints an entry as "name:type:penalty". The first test checks
 * filtering by language, the disabled flag and a direction's own override. The second checks that
 * a saved and reopened project still reaches a file-based memory kept outside its folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.Implementation;
using Xunit;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// The cascade a project's language direction gets from the project's translation provider settings.
    /// </summary>
    public class CascadeTests
    {
        /// <summary>A machine translation provider made in the test, for the target languages it is given.</summary>
        private class Engine : AbstractMachineTranslationProvider
        {
            /// <summary>
            /// Target culture names this engine accepts, each paired with en-US as source.
            /// </summary>
            private readonly string[] _targets;

            public Engine(string name, params string[] targets)
            {
                Name = name;
                _targets = targets;
            }

            /// <summary>
            /// The Uri is built from the name, so each engine in a test needs its own name for its
            /// item to point to it.
            /// </summary>
            public override Uri Uri => new Uri("test.mt://" + Name);
            public override string Name { get; }
            public override IList<LanguagePair> SupportedLanguageDirections => _targets.Select(t => new LanguagePair("en-US", t)).ToList();
            /// <summary>
            /// Only the target culture is compared, so an "en-US" to "fr-FR" pair and any other
            /// source paired with "fr-FR" are treated alike.
            /// </summary>
            public override bool SupportsLanguageDirection(LanguagePair languageDirection) => _targets.Contains(languageDirection.TargetCultureName);
            public override ITranslationProviderLanguageDirection GetLanguageDirection(LanguagePair languageDirection) => new Direction(this, languageDirection);
            protected override ProviderStatusInfo GetStatusInfo() => new ProviderStatusInfo(true, "ok");

            /// <summary>
            /// The item holds only the engine's Uri, with no state, and the enabled flag that the
            /// cascade uses to skip a main entry.
            /// </summary>
            public ITranslationProviderItem Item(bool enabled = true) => new TranslationProviderItem(Uri, null, enabled);

            private class Direction : AbstractMachineTranslationProviderLanguageDirection
            {
                public Direction(Engine engine, LanguagePair pair) : base(engine, pair) { }
                /// <summary>
                /// Both searches return null because the tests only build cascades and never search
                /// them.
                /// </summary>
                protected override SearchResults SearchSingleSegmentInternal(SearchSettings settings, Segment segment) => null;
                protected override IList<SearchResults> SearchMultipleSegmentsInternal(SearchSettings settings, IList<Segment> segments) => null;
            }
        }

        /// <summary>
        /// Only the main item, its penalty and its project items vary; the three flags are fixed.
        /// </summary>
        private static ProjectCascadeEntryItem Entry(ITranslationProviderItem main, int penalty, params ITranslationProviderItem[] projectItems)
            => new ProjectCascadeEntryItem(main, projectItems, false, true, true, penalty);

        /// <summary>
        /// For example, an entry of the engine "projectTm" with type Project and penalty 0 prints
        /// as "projectTm:Project:0".
        /// </summary>
        private static string Describe(ProjectCascadeEntry entry)
            => entry.TranslationProviderLanguageDirection.TranslationProvider.Name + ":" + entry.ProjectCascadeEntryData.ProjectCascadeEntryType + ":" + entry.Penalty;

        [Fact]
        public void ALanguageDirectionGetsTheEnabledProvidersForItsLanguagesFromTheCascadeInForce()
        {
            using (var api = new ProjectApi())
            {
                var project = api.Open().CreateNewProject("Manual", ProjectApi.English,
                    new[] { ProjectApi.German, new Language("fr-FR") }, (IProjectTemplate)null, api.DataFolder);
                var main = new Engine("main", "de-DE", "fr-FR");
                var projectTm = new Engine("projectTm", "de-DE", "fr-FR");
                var off = new Engine("off", "de-DE", "fr-FR");
                var frenchOnly = new Engine("frenchOnly", "fr-FR");
                var own = new Engine("own", "de-DE", "fr-FR");
                foreach (var engine in new[] { main, projectTm, off, frenchOnly, own })
                    project.TranslationProviderCache.AddTranslationProvider(engine);
                project.CascadeItem.CascadeEntryItems = new List<ProjectCascadeEntryItem>
                {
                    Entry(off.Item(enabled: false), 0, projectTm.Item()),
                    Entry(frenchOnly.Item(), 1),
                    Entry(main.Item(), 7)
                };
                // The German cascade reads this flag back from the project-level item.
                project.CascadeItem.StopSearchingWhenResultsFound = true;
                var german = project.GetLanguageDirection(ProjectApi.English, ProjectApi.German);
                var french = project.GetLanguageDirection(ProjectApi.English, new Language("fr-FR"));
                // This list is set before OverrideParent, so the first French cascade shows that
                // it is ignored while the flag is false.
                french.CascadeItem.CascadeEntryItems = new List<ProjectCascadeEntryItem> { Entry(own.Item(), 3) };

                ProjectCascade germanCascade = LanguageDirectionHelper.CreateCascade(german, true);
                ProjectCascade frenchFromProject = LanguageDirectionHelper.CreateCascade(french, true);
                french.CascadeItem.OverrideParent = true;
                ProjectCascade frenchOwn = LanguageDirectionHelper.CreateCascade(french, data => data.ProjectCascadeEntryType == ProjectCascadeEntryType.Project, null, true, false);

                // "off" is disabled and dropped, but its project item projectTm stays with that
                // entry's penalty 0. frenchOnly is dropped because it lacks de-DE.
                Assert.Equal(new[] { "projectTm:Project:0", "main:Main:7" }, germanCascade.CascadeEntries.Select(Describe));
                Assert.True(germanCascade.StopSearchingWhenResultsFound);
                Assert.Equal(CultureInfo.GetCultureInfo("de-DE"), germanCascade.TargetLanguage);
                // The same project cascade gives French one more entry, frenchOnly at penalty 1,
                // because it supports fr-FR.
                Assert.Equal(new[] { "projectTm:Project:0", "frenchOnly:Main:1", "main:Main:7" }, frenchFromProject.CascadeEntries.Select(Describe));
                Assert.Equal(new[] { "own:Main:3" }, frenchOwn.CascadeEntries.Select(Describe));
                // The direction's own item supplies this flag; only the project-level flag was set
                // to true.
                Assert.False(frenchOwn.StopSearchingWhenResultsFound);
            }
        }

        /// <summary>
        /// The program opens a project again from its file: the cascade opens the file-based memory at the path it was
        /// given, outside the project's folder.
        /// </summary>
        [Fact]
        public void TheReopenedProjectsCascadeOpensItsFileBasedMemory()
        {
            using (var api = new ProjectApi())
            {
                // The memory sits directly in the test folder, not in the folder of the project
                // created below.
                var memory = new TranslationProviderManager().CreateFileBasedTranslationMemory(System.IO.Path.Combine(api.Folder, "main.sdltm"), null,
                    CultureInfo.GetCultureInfo("en-US"), CultureInfo.GetCultureInfo("de-DE"), FuzzyIndexes.SourceWordBased, BuiltinRecognizers.RecognizeAll);
                var provider = api.Open();
                var project = provider.CreateNewProject(api.ProjectFile("Manual"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                project.CascadeItem.CascadeEntryItems = new List<ProjectCascadeEntryItem> { Entry(new TranslationProviderItem(memory.Uri, null, true), 0) };
                // The project and its provider are both saved, so the reopened project below is
                // read back from disk.
                project.Save();
                provider.Save();

                var reopened = api.Open().GetProject(project.Guid);
                var cascade = LanguageDirectionHelper.CreateCascade(reopened.GetLanguageDirection(ProjectApi.English, ProjectApi.German), true);

                // "main" is the name of the memory created as main.sdltm, reached through the Uri
                // stored in the saved cascade.
                Assert.Equal(new[] { "main:Main:0" }, cascade.CascadeEntries.Select(Describe));
            }
        }
    }
}
