/*
 * Runs the verification automatic task on file-based projects and checks the messages three
 * verifiers report: the QA checker's repeated-word check, the term verifier's forbidden-term
 * check, and a QA checker regular expression rule added through its settings control.
 * GlossaryTerminologyProviderFactory serves the termbase of the term test: it accepts the glossary
 * scheme, and its provider answers every entry lookup and search from one fixed entry. Each test
 * writes its settings into the project's bundle before adding files, splits them into target
 * files, then runs verification on the German files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.MultiTerm.Core.Settings;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.Verification.QAChecker.Model;
using Garletor.Verification.QAChecker.Settings;
using Garletor.Verification.QAChecker.SettingsUI;
using Garletor.Verification.TermVerifier;
using Xunit;
using Entry = Garletor.Terminology.TerminologyProvider.Core.Entry;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// A termbase a plug-in declares (the test assembly is one), at "glossary://printers/": its entry 7 is "printer"
    /// (English) with "Drucker" and "Druckgerät" (German, its status forbidden); its search finds the terms the text holds.
    /// </summary>
    [TerminologyProviderFactory(Id = "GlossaryTerminologyProviderFactory", Name = "GlossaryTerminologyProviderFactory", Description = "GlossaryTerminologyProviderFactory")]
    public class GlossaryTerminologyProviderFactory : ITerminologyProviderFactory
    {
        public bool SupportsTerminologyProviderUri(Uri terminologyProviderUri) => terminologyProviderUri.Scheme == "glossary";

        public ITerminologyProvider CreateTerminologyProvider(Uri terminologyProviderUri) => new Glossary(terminologyProviderUri);

        sealed class Glossary : ITerminologyProvider
        {
            public Glossary(Uri uri) => Uri = uri;

            public string Name => "Glossary";
            public string Description => "";
            /// <summary>
            /// The full URI serves as the provider's id.
            /// </summary>
            public string Id => Uri.AbsoluteUri;
            public Uri Uri { get; }
            public bool IsReadOnly => true;
            public bool SearchEnabled => true;
            public Definition Definition => new Definition(null, null);
            public FilterDefinition ActiveFilter { get; set; }
            public bool IsInitialized { get; private set; }
            /// <summary>
            /// Sets the flag and returns true, the value assigned.
            /// </summary>
            public bool Initialize() => IsInitialized = true;
            /// <summary>
            /// Clears the flag and returns true by negating the assigned false.
            /// </summary>
            public bool Uninitialize() => !(IsInitialized = false);
            public bool IsProviderUpToDate() => true;
            public IList<FilterDefinition> GetFilters() => new List<FilterDefinition>();
            public void SetDefault(bool value) { }
            public void Dispose() { }
            /// <summary>
            /// The languages are those of entry 7: English and German.
            /// </summary>
            public IList<ILanguage> GetLanguages() => GetEntry(7).Languages.Cast<ILanguage>().ToList();

            /// <summary>
            /// Every id yields the same entry under that id; the German term Druckgerät carries the
            /// Status field with value forbidden that the term test looks for.
            /// </summary>
            public Entry GetEntry(int id) => new Entry
            {
                Id = id,
                Languages =
                {
                    new EntryLanguage { Name = "English", Locale = new CultureCode("en-US"), Terms = { new EntryTerm { Value = "printer" } } },
                    new EntryLanguage
                    {
                        Name = "German",
                        Locale = new CultureCode("de-DE"),
                        Terms = { new EntryTerm { Value = "Drucker" }, new EntryTerm { Value = "Druckgerät", Fields = { new EntryField { Name = "Status", Value = "forbidden" } } } }
                    }
                }
            };

            /// <summary>
            /// Returns each term of the language whose Name equals the source's that occurs in the
            /// text, ignoring case, as a hit on entry 7 with score 100; destination, count, mode
            /// and targetRequired aren't used. With source named English, "Load the printer."
            /// yields one hit, "printer".
            /// </summary>
            public IList<SearchResult> Search(string text, ILanguage source, ILanguage destination, int maxResultsCount, SearchMode mode, bool targetRequired) =>
                GetEntry(7).Languages.Where(language => language.Name == source.Name).SelectMany(language => language.Terms)
                    .Where(term => text.IndexOf(term.Value, StringComparison.OrdinalIgnoreCase) >= 0)
                    .Select(term => new SearchResult { Id = 7, Text = term.Value, Score = 100, Language = source }).ToList();
        }
    }

    /// <summary>
    /// The verification task run on a project's files through the automation API, with the QA checker and the term verifier
    /// among the verifiers the plug-ins declare.
    /// </summary>
    public class VerificationTests
    {
        /// <summary>
        /// A PO file with a header and two units; the first target repeats "die", which the
        /// repeated-word check reports.
        /// </summary>
        const string Po = "msgid \"\"\nmsgstr \"\"\n\"Content-Type: text/plain; charset=utf-8\\n\"\n\n" +
            "msgid \"Open the file.\"\nmsgstr \"Öffnen Sie die die Datei.\"\n\nmsgid \"Close it.\"\nmsgstr \"Schließen Sie sie.\"\n";

        [Fact]
        public void TheQACheckerReportsATargetThatRepeatsAWord()
        {
            using (var api = new ProjectApi())
            {
                var project = new FileBasedProject(new ProjectInfo
                {
                    Name = "Verify",
                    LocalProjectFolder = Path.Combine(api.Folder, "Verify"),
                    SourceLanguage = ProjectApi.English,
                    TargetLanguages = new[] { ProjectApi.German }
                });
                var settings = project.GetSettings();
                var inconsistencies = new InconsistenciesSettings();
                // Loads the bundle's current values first, so saving writes them back with only
                // the two changed below.
                inconsistencies.PopulateFromSettingsBundle(settings);
                inconsistencies.CheckRepeatedWords = true;
                // As a warning: an error the verifiers report fails the task's file, as any error does.
                inconsistencies.CheckRepeatedWordSeverity = (int)Garletor.Verification.QAChecker.Model.QACheckerSeverity.Warning;
                inconsistencies.SaveToSettingsBundle(settings);
                project.UpdateSettings(settings);

                // Two files: the json has only source text, the PO already carries targets.
                var source = project.AddFiles(new[] { api.WriteFile("a.json", "{\"a\": \"Hello world.\"}"), api.WriteFile("a.po", Po) });
                // Split creates the target-language files that verification runs on.
                project.RunAutomaticTask(source.Select(f => f.Id), "Garletor.ProjectApi.AutomaticTasks.Split", null, null);
                var german = project.GetTargetLanguageFiles(ProjectApi.German);

                var task = project.RunAutomaticTask(german.Select(f => f.Id), "Garletor.ProjectApi.AutomaticTasks.Verification", null, null);

                Assert.Equal(Garletor.ProjectAutomation.Core.TaskStatus.Completed, task.Status);
                // The PO's first target is the only one with a repeated word, so exactly one such
                // message is expected.
                var repeated = task.Messages.Where(m => m.Message.Contains("Repeated word in target: die")).ToList();
                Assert.Single(repeated);
                Assert.Equal(Garletor.ProjectAutomation.Core.MessageLevel.Warning, repeated[0].Level);
                // Both files together yield one report for the task.
                Assert.Single(task.Reports);
            }
        }

        /// <summary>
        /// The term verifier looks the target's terms up in the project's termbase and reports the one whose status is
        /// forbidden.
        /// </summary>
        [Fact]
        public void TheTermVerifierReportsAForbiddenTermOfTheProjectsTermbase()
        {
            using (var api = new ProjectApi())
            {
                var project = new FileBasedProject(new ProjectInfo
                {
                    Name = "Terms",
                    LocalProjectFolder = Path.Combine(api.Folder, "Terms"),
                    SourceLanguage = ProjectApi.English,
                    TargetLanguages = new[] { ProjectApi.German }
                });
                var termbases = new TermbaseConfiguration();
                // The path begins with the URI the glossary factory accepts.
                termbases.Termbases.Add(new ServerTermbase("Glossary", new TermbaseSettings { Path = @"glossary://printers/\%\Glossary", IsCustom = true }.ToXml()));
                project.UpdateTermbaseConfiguration(termbases);
                var settings = project.GetSettings();
                // The test expects forbidden terms found with this severity to appear as Warning
                // messages.
                var termVerifier = new SettingsTerminologyVerifier { CheckForbidden = true, SeverityForbidden = 1 };
                // Matches the Status field with value forbidden, as Druckgerät has in the glossary
                // entry.
                termVerifier.ForbiddenDefValues.Add(new ForbiddenDefinition("forbidden", "Status"));
                termVerifier.SaveToSettingsBundle(settings, null);
                project.UpdateSettings(settings);
                // The source holds "printer", the term the glossary search finds, and the target
                // holds the forbidden Druckgerät.
                var source = project.AddFiles(new[] { api.WriteFile("a.po", "msgid \"\"\nmsgstr \"\"\n\"Content-Type: text/plain; charset=utf-8\\n\"\n\n" +
                    "msgid \"Load the printer.\"\nmsgstr \"Laden Sie das Druckgerät.\"\n") });
                project.RunAutomaticTask(source.Select(f => f.Id), "Garletor.ProjectApi.AutomaticTasks.Split", null, null);

                var task = project.RunAutomaticTask(project.GetTargetLanguageFiles(ProjectApi.German).Select(f => f.Id), "Garletor.ProjectApi.AutomaticTasks.Verification", null, null);

                // Exactly one message may name Druckgerät.
                var forbidden = Assert.Single(task.Messages, m => m.Message.Contains("Druckgerät"));
                Assert.Equal(Garletor.ProjectAutomation.Core.MessageLevel.Warning, forbidden.Level);
            }
        }

        /// <summary>
        /// A rule added through the regular expressions page's Windows Forms control (its examples menu), kept in the
        /// project's settings as the page keeps it, is run by the QA checker on each file, whose bundle inherits it.
        /// </summary>
        [Fact]
        public void ARegularExpressionRuleTakenFromTheQACheckersRulesControlIsReportedByTheVerificationTask()
        {
            using (var api = new ProjectApi())
            {
                var project = new FileBasedProject(new ProjectInfo
                {
                    Name = "Rules",
                    LocalProjectFolder = Path.Combine(api.Folder, "Rules"),
                    SourceLanguage = ProjectApi.English,
                    TargetLanguages = new[] { ProjectApi.German }
                });
                var settings = project.GetSettings();
                var regEx = new RegExSettings();
                regEx.PopulateFromSettingsBundle(settings);
                // The settings control builds the rule list; it is disposed once its values are
                // copied into regEx.
                using (var rules = new RegExCheck())
                {
                    // Creating the control makes its child controls and menus available to Find
                    // below.
                    rules.CreateControl();
                    rules.CheckRegEx = true;
                    rules.SeverityRegEx = (int)QACheckerSeverity.Warning;
                    // The b_Action button's context menu has an examples item; clicking its
                    // multiplespaces entry adds that example rule to the control's list.
                    var actions = rules.Controls.Find("b_Action", true).Single().ContextMenuStrip;
                    ((ToolStripMenuItem)actions.Items["examples"]).DropDownItems["multiplespaces"].PerformClick();
                    // As the regular expressions page saves the control's values.
                    regEx.RegExRules = rules.RegExRules;
                    regEx.RegExSeverity = rules.SeverityRegEx;
                    regEx.CheckRegEx = rules.CheckRegEx;
                }
                regEx.SaveToSettingsBundle(settings);
                project.UpdateSettings(settings);

                // Doubling one space in the second target gives the multiple spaces rule exactly
                // one place to match.
                var source = project.AddFiles(new[] { api.WriteFile("b.po", Po.Replace("Schließen Sie", "Schließen  Sie")) });
                project.RunAutomaticTask(source.Select(f => f.Id), "Garletor.ProjectApi.AutomaticTasks.Split", null, null);
                var german = project.GetTargetLanguageFiles(ProjectApi.German);

                var task = project.RunAutomaticTask(german.Select(f => f.Id), "Garletor.ProjectApi.AutomaticTasks.Verification", null, null);

                Assert.Equal(Garletor.ProjectAutomation.Core.TaskStatus.Completed, task.Status);
                // Exactly one message may come from the rule.
                var found = Assert.Single(task.Messages, m => m.Message.Contains("Multiple spaces"));
                Assert.Equal(Garletor.ProjectAutomation.Core.MessageLevel.Warning, found.Level);
            }
        }
    }
}
