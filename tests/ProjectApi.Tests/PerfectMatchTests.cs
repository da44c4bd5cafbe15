/*
 * Tests the perfect match task in two ways. One builds a file-based project through the automation
 * API and prepares it with Scan, Conversion and Split. It then attaches a copy of the German
 * bilingual file as its previous version through the wrapped IProject, and expects the
 * PerfectMatch task to fail with the licence message. The other runs PerfectMatcher directly on
 * paragraph units built in memory by Unit, with Units collecting what the matcher writes out.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Garletor.Core.Globalization;
using Garletor.Core.Processing.Processors.PerfectMatch;
using Garletor.Core.Processing.Processors.Storage;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Xunit;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// The perfect match task, run from the automation API on a file whose previous bilingual file the project keeps:
    /// perfect match is a licensed feature, and the licence the program runs under here does not grant it.
    /// </summary>
    public class PerfectMatchTests
    {
        /// <summary>
        /// Task ids are this prefix plus the task's name, as in Tasks + "Scan".
        /// </summary>
        const string Tasks = "Garletor.ProjectApi.AutomaticTasks.";

        [Fact]
        public void ThePerfectMatchEndsWithTheLicencesRefusal()
        {
            using (var api = new ProjectApi())
            {
                var created = new FileBasedProject(new ProjectInfo
                {
                    Name = "PerfectMatch",
                    LocalProjectFolder = Path.Combine(api.Folder, "PerfectMatch"),
                    SourceLanguage = ProjectApi.English,
                    TargetLanguages = new[] { ProjectApi.German }
                });
                created.AddFiles(new[] { api.WriteFile("a.json", "{\"a\": \"Open the cover.\"}") });
                // The three tasks run in the listed order, so the source file is scanned and
                // converted before Split makes the German target file read at 203.
                created.RunAutomaticTasks(created.GetSourceLanguageFiles().Select(f => f.Id),
                    new[] { Tasks + "Scan", Tasks + "Conversion", Tasks + "Split" }, "Prepare", null, null);
                // Reopening from the saved file path gives a project that already holds the files
                // the tasks produced.
                var project = new FileBasedProject(created.FilePath);
                var german = project.GetTargetLanguageFiles(ProjectApi.German).Single();
                // The previous file is a copy of the current German bilingual file, so it has the
                // same segments.
                var previous = api.WriteFile("previous.sdlxliff", File.ReadAllText(german.LocalFilePath));
                // The reflection reads the private _project field to reach the IProject wrapped by
                // FileBasedProject, because AddBilingualReferenceFile is called on that inner
                // project.
                var inner = (IProject)typeof(FileBasedProject).GetField("_project", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(project);
                var file = (ITranslatableFile)inner.GetProjectFiles(f => f.Guid == german.Id).Single();
                inner.AddBilingualReferenceFile(previous, file, ProjectApi.German, true);
                // Save writes the reference file into the project before the task run reads it.
                inner.Save();

                var run = project.RunAutomaticTask(new[] { german.Id }, Tasks + "PerfectMatch", null, null);

                Assert.Equal(Garletor.ProjectAutomation.Core.TaskStatus.Failed, run.Status);
                // The task is expected to end Failed and to carry the licence error as a message
                // instead of throwing.
                Assert.Contains(run.Messages, message => message.Message == "Perfect match error not licensed");
            }
        }

        /// <summary>
        /// Keeps every paragraph unit the matcher outputs, in the order it outputs them.
        /// </summary>
        class Units : AbstractBilingualContentHandler
        {
            public readonly List<IParagraphUnit> All = new List<IParagraphUnit>();
            public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit) => All.Add(paragraphUnit);
        }

        /// <summary>
        /// Each pair is a source and a target text, and a null target gives an empty target segment
        /// marked Unspecified. Ids count up from 1 in each unit, so the three pairs at 254 get ids
        /// 1, 2 and 3. Source and target share one properties object, so they share that id.
        /// </summary>
        static IParagraphUnit Unit(DocumentItemFactory factory, params string[][] pairs)
        {
            var unit = factory.CreateParagraphUnit(LockTypeFlags.Unlocked);
            var id = 0;
            foreach (var pair in pairs)
            {
                var properties = factory.CreateSegmentPairProperties();
                properties.Id = new SegmentId(++id);
                properties.ConfirmationLevel = pair[1] == null ? ConfirmationLevel.Unspecified : ConfirmationLevel.Translated;
                var source = factory.CreateSegment(properties);
                source.Add(factory.CreateText(factory.PropertiesFactory.CreateTextProperties(pair[0])));
                unit.Source.Add(source);
                var target = factory.CreateSegment(properties);
                if (pair[1] != null)
                {
                    target.Add(factory.CreateText(factory.PropertiesFactory.CreateTextProperties(pair[1])));
                }
                unit.Target.Add(target);
            }
            return unit;
        }

        [Fact]
        public void ASegmentSplitInTheNewVersionIsMergedAndGetsTheOldTranslation()
        {
            var factory = new DocumentItemFactory();
            var previous = new ParagraphUnitStore();
            // The previous unit has two translated segments, and its second one holds both
            // sentences.
            previous.Add(Unit(factory, new[] { "Hello.", "Hallo." }, new[] { "Open the cover. Then press start.", "Deckel öffnen, dann Start drücken." }));
            var output = new Units();
            var matcher = new PerfectMatcher(previous, new PerfectMatchSettings(), null) { ItemFactory = factory, Output = output };

            // The new unit splits the previous second segment into two segments, with ids 2 and 3.
            matcher.ProcessParagraphUnit(Unit(factory, new[] { "Hello.", null }, new[] { "Open the cover. ", null }, new[] { "Then press start.", null }));
            // FileComplete ends the file, after which the output is read.
            matcher.FileComplete();

            // One unit is expected, with the split segments merged back into the previous second
            // segment and both old translations taken over, so TransferredSegments is 2.
            var unit = output.All.Single();
            Assert.Equal(new[] { "Hello.", "Open the cover. Then press start." }, unit.Source.OfType<ISegment>().Select(s => s.ToString()));
            Assert.Equal(new[] { "Hallo.", "Deckel öffnen, dann Start drücken." }, unit.Target.OfType<ISegment>().Select(s => s.ToString()));
            Assert.Equal(2, matcher.TransferredSegments);
        }
    }
}
