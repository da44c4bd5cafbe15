/*
 * Each test signs in to a TermServer listener and sets MultiTermServices.ServiceContext to a mock
 * whose term service has no open terms. Termbase then builds a TermbaseStatus from Moq mocks of
 * the engine's interop types, wired to that connector. Jobs are scheduled through the global job
 * service, and Run pumps Windows messages until they finish. The request bodies the listener
 * recorded show which updates, deletes and reorganizations reached the server. Tests that show a
 * form set up the termbase service first, because the form reads the active termbase from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Garletor.MultiTerm.Client.Connectors;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Editor;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchDeleteWizard;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.EditActionEditors;
using Garletor.MultiTerm.TMO.Interop;
using Moq;
using Xunit;

namespace Garletor.MultiTerm.Tests.Studio
{
    /// <summary>
    /// The termbase editor's batch edit and batch delete jobs over a server termbase: the entries are read through the
    /// terminology engine (stood in for here by the termbase's entries and its English index), the changes go to the
    /// termbase's server (a local listener) through the server connector the engine opened the termbase with.
    /// </summary>
    public class BatchTasksTests : IDisposable
    {
        /// <summary>
        /// Ordinal term order is "color wheel" (2), "colour" (3), "colour chart" (1), since 'r'
        /// sorts before 'u' and a prefix sorts first. Entry 3 belongs to the Restricted class,
        /// which the user may not write.
        /// </summary>
        private static readonly Dictionary<int, (string Term, string EntryClass)> Entries = new Dictionary<int, (string, string)>
        {
            { 1, ("colour chart", "") },
            { 2, ("color wheel", "") },
            { 3, ("colour", "Restricted") },
        };

        /// <summary>
        /// Each test instance has its own listener, connector and service context, all released in
        /// Dispose.
        /// </summary>
        private readonly TermServer _server = new TermServer();
        private readonly TerminologyConnector _connector;
        private readonly Mock<IServiceContext> _serviceContext = new Mock<IServiceContext>();

        public BatchTasksTests()
        {
            // The signed-in connector is the one EngineConnector hands on, so writes from the jobs
            // reach this listener.
            _connector = _server.SignIn();
            var termService = new Mock<ITermService>();
            termService.Setup(service => service.OpenTerms).Returns(new List<ITermHit>());
            _serviceContext.Setup(context => context.GetService<ITermService>()).Returns(termService.Object);
            // The static context is cleared in Dispose so the mocks do not outlive this test.
            MultiTermServices.ServiceContext = _serviceContext.Object;
        }

        [Fact]
        public void A_batch_edit_previews_the_replacements_and_then_writes_the_changed_entries_to_the_server()
        {
            // Every term matches the filter.
            TermbaseStatus termbase = Termbase(id => true);
            var termbaseService = new Mock<ITermbaseService>();
            termbaseService.Setup(service => service.ActiveTermbase).Returns(termbase);
            _serviceContext.Setup(context => context.GetService<ITermbaseService>()).Returns(termbaseService.Object);

            EditActionSearchReplace action;
            // The form builds the action from its find and replace boxes. The action is taken
            // before the form is disposed.
            using (var form = new SearchReplaceEditActionForm())
            {
                form.Controls.Find("_findTextBox", true).Single().Text = "colour";
                form.Controls.Find("_replaceTextBox", true).Single().Text = "color";
                action = (EditActionSearchReplace)form.EditAction;
            }
            var data = new BatchEditWizardData(termbase) { EditScript = new EditScript { Actions = { action } } };

            // With SEARCH as the current action, the job only previews and stores its results
            // under "LIST_RESULTS". No update is sent.
            data.SetCustomData(PluginConstants.BatchActionSearch.CURRENT_ACTION, PluginConstants.BatchActionSearch.SEARCH);
            Run(new BatchEditJobRequest(data, new BatchEditJobPreviewProgress(data)));
            var previews = (List<EditActionSearchReplace.PreviewEntriesInformation>)data.GetCustomData("LIST_RESULTS");
            // Previews follow index order: entry 3 ("colour") before entry 1 ("colour chart").
            // "color wheel" contains no "colour" and is left out.
            Assert.Equal(new[] { "3 colour > color", "1 colour chart > color chart" },
                previews.Select(preview => preview.entryId + " " + preview.oldValue + " > " + preview.newValue));
            Assert.Empty(_server.Bodies("TermbaseUpdateContentWithoutCacheUpdate"));

            // Switching to REPLACE writes the previewed changes. That gives two updates in preview
            // order, then one reorganize call.
            data.SetCustomData(PluginConstants.BatchActionSearch.CURRENT_ACTION, PluginConstants.BatchActionSearch.REPLACE);
            IJob job = Run(new BatchEditJobReplaceRequest(data));

            List<string> updates = _server.Bodies("TermbaseUpdateContentWithoutCacheUpdate");
            Assert.Equal(2, updates.Count);
            Assert.Contains("<conceptID>3</conceptID>", updates[0]);
            // The entry XML inside the request body is HTML-encoded, so the term element is
            // matched in its encoded form.
            Assert.Contains("&lt;t&gt;color&lt;/t&gt;", updates[0]);
            Assert.Contains("<conceptID>1</conceptID>", updates[1]);
            Assert.Contains("&lt;t&gt;color chart&lt;/t&gt;", updates[1]);
            Assert.Single(_server.Bodies("TermbaseReorganizeEx"));
            Assert.Equal(JobStatus.Completed, job.Status);
        }

        [Fact]
        public void The_search_and_replace_form_shows_its_title_its_editor_and_its_buttons_one_below_the_other_in_its_window()
        {
            TermbaseStatus termbase = Termbase(id => true);
            var termbaseService = new Mock<ITermbaseService>();
            termbaseService.Setup(service => service.ActiveTermbase).Returns(termbase);
            _serviceContext.Setup(context => context.GetService<ITermbaseService>()).Returns(termbaseService.Object);

            using (var form = new SearchReplaceEditActionForm())
            {
                // Showing the form and pumping messages lets its layout run. The bounds are read
                // before Close.
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                System.Drawing.Rectangle[] parts = new[] { "_titleControl", "_editActionControl", "_buttonPanel" }
                    .Select(name => form.Controls.Find(name, true).Single().Bounds).ToArray();
                form.Close();

                // Each part must lie inside the client area, and the three must be stacked top to
                // bottom without overlapping.
                Assert.All(parts, part => Assert.True(form.ClientRectangle.Contains(part), part + " lies outside " + form.ClientRectangle));
                Assert.True(parts[0].Bottom <= parts[1].Top && parts[1].Bottom <= parts[2].Top, string.Join(", ", parts));
            }
        }

        /// <summary>
        /// The fields the batch edit may search, by level, for a termbase whose English index has a text field of its own
        /// (Note) and its terms none: all are chosen while the list is inactive.
        /// </summary>
        [Fact]
        public void A_batch_edit_offers_an_index_field_at_the_index_level_and_not_again_at_the_term_level()
        {
            // Only the English index has a field of its own (Note), and its term fields stay
            // empty.
            var note = new Mock<DescriptiveField>();
            note.Setup(field => field.Label).Returns("Note");
            note.Setup(field => field.Type).Returns(MtFieldType.mtString);
            var indexFields = new Mock<DescriptiveFields>();
            indexFields.Setup(fields => fields.Count).Returns(1);
            // Returns with a lambda gives a new enumerator on each call, so the fields can be
            // enumerated more than once.
            indexFields.Setup(fields => fields.GetEnumerator()).Returns(() => new[] { note.Object }.GetEnumerator());
            TermbaseStatus termbase = Termbase(id => true, indexFields: indexFields.Object);
            var termbaseService = new Mock<ITermbaseService>();
            termbaseService.Setup(service => service.ActiveTermbase).Returns(termbase);
            _serviceContext.Setup(context => context.GetService<ITermbaseService>()).Returns(termbaseService.Object);

            using (var tree = new FieldsTreeView())
            {
                tree.PopulateFields(MtFieldType.mtString);
                Dictionary<string, List<string>> fields = tree.Fields();

                // Note is offered at the index level. The term level offers only term content.
                Assert.Equal(new[] { "Note" }, fields[PluginResources.Level_Index]);
                Assert.Equal(new[] { PluginResources.Term_Content_Name }, fields[PluginResources.Level_Term]);
            }
        }

        [Fact]
        public void A_batch_edit_preview_cancelled_by_the_user_stops_reporting_its_progress()
        {
            TermbaseStatus termbase = Termbase(id => true);
            // An empty edit script is enough, because only the progress reporting after cancel is
            // checked.
            var data = new BatchEditWizardData(termbase) { EditScript = new EditScript() };

            AssertReportsNothingAfterCancel(new BatchEditJobRequest(data, new BatchEditJobPreviewProgress(data)));
        }

        [Fact]
        public void A_batch_edit_replace_cancelled_by_the_user_stops_reporting_its_progress()
        {
            var data = new BatchEditWizardData(Termbase(id => true)) { EditScript = new EditScript() };
            // One preview result is supplied directly, so the replace job has an entry to work on
            // without a search first.
            data.SetCustomData("LIST_RESULTS", new List<EditActionSearchReplace.PreviewEntriesInformation>
            {
                new EditActionSearchReplace.PreviewEntriesInformation { entryId = 1, oldValue = "colour chart", newValue = "color chart" },
            });

            AssertReportsNothingAfterCancel(new BatchEditJobReplaceRequest(data));
        }

        [Fact]
        public void A_batch_delete_deletes_the_entries_its_filter_matches_that_the_user_may_write()
        {
            var filter = new Mock<FilterDefinition>();
            filter.Setup(f => f.Name).Returns("Colours");
            // Entries 1 and 3 match the filter. Entry 3 is in Restricted and may not be written,
            // so only entry 1 is deleted. The status message is built with 1 and 1.
            TermbaseStatus termbase = Termbase(id => id != 2, filter.Object);
            var data = new BatchDeleteWizardData(termbase) { Filter = filter.Object };

            IJob job = Run(new BatchDeleteJobRequest(data));

            List<string> deletes = _server.Bodies("TermbaseDeleteConcept");
            Assert.Single(deletes);
            Assert.Contains("<lConceptID>1</lConceptID>", deletes[0]);
            Assert.True(data.DidDelete);
            Assert.Equal(JobStatus.Completed, job.Status);
            Assert.Equal(string.Format(PluginResources.BatchDeleteJobRequest_UnableDeleteNItems, 1, 1), job.StatusMessage);
        }

        /// <summary>
        /// Runs the job with the user's cancel already asked for: once it has returned, its progress reports (every two
        /// seconds while it runs) stop.
        /// </summary>
        private static void AssertReportsNothingAfterCancel(AbstractJobRequest request)
        {
            // CancelRequested is always true, and the number of ReportProgress calls is counted
            // from the mock's recorded invocations.
            var context = new Mock<IJobExecutionContext>();
            context.Setup(c => c.CancelRequested).Returns(true);
            Func<int> reports = () => context.Invocations.Count(call => call.Method.Name == nameof(IJobExecutionContext.ReportProgress));

            request.Execute(context.Object);
            int reported = reports();
            // Waiting three seconds covers more than one two-second reporting interval, so a
            // report still running would raise the count.
            Thread.Sleep(3000);

            Assert.Equal(reported, reports());
        }

        private static IJob Run(IJobRequest request)
        {
            // One compound job with a single request. The loop pumps messages every 50 ms for up
            // to 400 rounds (about 20 seconds), so work posted to the UI thread can proceed.
            ICompoundJob job = GlobalServices.JobService.ScheduleCompoundJob("batch", request);
            for (int i = 0; i < 400 && !job.IsFinished; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.True(job.IsFinished);
            // The job must have finished without an exception, and its only sub-job is returned
            // for status checks.
            Assert.Null(job.Jobs[0].Exception);
            return job.Jobs[0];
        }

        /// <summary>
        /// The server termbase "db" as the engine opens it: its entries, its English index (browsed in index order, each
        /// term matching the filter when the given test says so) and the user's rights (no writing to the Restricted
        /// entry class).
        /// </summary>
        private TermbaseStatus Termbase(Func<int, bool> matchesFilter, FilterDefinition filter = null, DescriptiveFields indexFields = null)
        {
            // The empty field list hands out a new empty enumerator on each call.
            var noFields = new Mock<DescriptiveFields>();
            noFields.Setup(fields => fields.GetEnumerator()).Returns(() => new object[0].GetEnumerator());
            var english = new Mock<Index>();
            english.Setup(index => index.Label).Returns("English");
            english.Setup(index => index.Language).Returns("English");
            // Locale "EN" matches the lang="EN" written into each entry's content by Entry.
            english.Setup(index => index.Locale).Returns("EN");
            english.Setup(index => index.Fields).Returns(indexFields ?? noFields.Object);
            english.Setup(index => index.TermFields).Returns(noFields.Object);
            var indexes = new Mock<Indexes>();
            indexes.Setup(list => list.Count).Returns(1);
            // Any key returns the English index, so lookups by name or position find it.
            indexes.Setup(list => list[It.IsAny<object>()]).Returns(english.Object);
            indexes.Setup(list => list.GetEnumerator()).Returns(() => new[] { english.Object }.GetEnumerator());
            var definition = new Mock<TermbaseDefinition>();
            definition.Setup(d => d.Indexes).Returns(indexes.Object);
            definition.Setup(d => d.Fields).Returns(noFields.Object);

            var restricted = new Mock<EntryClassPermissions>();
            restricted.Setup(entryClass => entryClass.Name).Returns("Restricted");
            // Id 2 and the name "Restricted" match entry 3's entry class.
            restricted.Setup(entryClass => entryClass._id).Returns(2);
            var entryClasses = new Mock<EntryClassesPermissions>();
            entryClasses.Setup(list => list.GetEnumerator()).Returns(() => new[] { restricted.Object }.GetEnumerator());
            var writeEnglish = new Mock<IIndexPermissions>();
            writeEnglish.Setup(permission => permission.Write).Returns(true);
            var indexPermissions = new Mock<IndexesPermissions>();
            // The user may write the English index and may write at entry level, which leaves the
            // entry class as the only restriction.
            indexPermissions.Setup(list => list.WriteIndexes).Returns("<indexes><index><name>English</name></index></indexes>");
            indexPermissions.Setup(list => list.Count).Returns(1);
            indexPermissions.Setup(list => list[It.IsAny<object>()]).Returns(writeEnglish.Object);
            var access = new Mock<IAccessPermissions>();
            access.Setup(permissions => permissions.EntryClasses).Returns(entryClasses.Object);
            access.Setup(permissions => permissions.IndexesPermissions).Returns(indexPermissions.Object);
            access.Setup(permissions => permissions.EntryLevelWrite).Returns(true);

            var entries = new Mock<Garletor.MultiTerm.TMO.Interop.Entries>();
            entries.Setup(list => list.Count).Returns(Entries.Count);
            // The requested id is converted to int and looked up in Entries, so an unknown id
            // throws.
            entries.Setup(list => list.Item(It.IsAny<object>())).Returns((object id) => Entry(System.Convert.ToInt32(id)));

            var filters = new Mock<FilterDefinitions>();
            // With no filter given, the termbase lists no filter definitions.
            filters.Setup(list => list.GetEnumerator()).Returns(() => (filter == null ? new FilterDefinition[0] : new[] { filter }).GetEnumerator());

            var termbase = new Mock<ITermbase>();
            termbase.Setup(t => t.FilterDefinitions).Returns(filters.Object);
            termbase.Setup(t => t.Name).Returns("Glossary");
            // The termbase counts as a server termbase named "db", with the engine's connector
            // wrapping the signed-in connector.
            termbase.Setup(t => t._IsLocal).Returns(false);
            termbase.Setup(t => t._TermbaseAPIName).Returns("db");
            termbase.Setup(t => t._TermbaseConnector).Returns(new EngineConnector { TerminologyConnector = _connector });
            termbase.Setup(t => t.Definition).Returns(definition.Object);
            termbase.Setup(t => t.AccessPermissions).Returns(access.Object);
            termbase.Setup(t => t.Entries).Returns(entries.Object);
            // Only browsing the "English" index returns hits. They are computed on each call from
            // the start term, the direction and the maximum.
            termbase.Setup(t => t.Browse("English", It.IsAny<string>(), It.IsAny<MtBrowseDirection>(), It.IsAny<int>()))
                .Returns((string index, string start, MtBrowseDirection direction, int maximum) => Hits(start, direction, maximum, matchesFilter));

            var info = new TermbaseInfo(new TermbaseConnector()) { Termbase = termbase.Object };
            // Source and target are both the English index.
            return new TermbaseStatus { Information = info, Source = english.Object, Target = english.Object };
        }

        private static IEntry Entry(int id)
        {
            var content = new Mock<IEntryContent>();
            // Content holds the entry id as the concept, one English language group and its term.
            content.Setup(c => c.Content).Returns("<conceptGrp><concept>" + id + "</concept><languageGrp><language type=\"English\" lang=\"EN\"/>"
                + "<termGrp><term>" + Entries[id].Term + "</term></termGrp></languageGrp></conceptGrp>");
            content.Setup(c => c.EntryClass).Returns(Entries[id].EntryClass);
            var entry = new Mock<IEntry>();
            entry.Setup(e => e.ID).Returns(id);
            entry.Setup(e => e.Content).Returns(content.Object);
            return entry.Object;
        }

        private static HitTerms Hits(string start, MtBrowseDirection direction, int maximum, Func<int, bool> matchesFilter)
        {
            // Terms are sorted ordinally. A First browse starts at the top; any other direction
            // starts at the first term not below start, inclusive. For example, start "colour"
            // with maximum 2 gives "colour" and "colour chart".
            var hits = Entries.OrderBy(entry => entry.Value.Term, StringComparer.Ordinal)
                .Where(entry => direction == MtBrowseDirection.mtBrowseDirectionFirst || string.CompareOrdinal(entry.Value.Term, start) >= 0)
                .Take(maximum)
                .Select(entry =>
                {
                    var hit = new Mock<IHitTerm>();
                    hit.Setup(h => h.Termbase).Returns("Glossary");
                    hit.Setup(h => h.Index).Returns("English");
                    hit.Setup(h => h.Text).Returns(entry.Value.Term);
                    hit.Setup(h => h.ParentEntryID).Returns(entry.Key);
                    // MatchesFilter answers from the entry id for any filter passed in.
                    hit.Setup(h => h.MatchesFilter(It.IsAny<IFilterDefinition>())).Returns(matchesFilter(entry.Key));
                    return hit.Object;
                })
                .ToList();
            var list = new Mock<HitTerms>();
            // Each enumeration gets a new enumerator over the materialized list.
            list.Setup(terms => terms.GetEnumerator()).Returns(() => hits.GetEnumerator());
            return list.Object;
        }

        /// <summary>The engine's connector object, which hands on the client's server connector.</summary>
        public class EngineConnector
        {
            public TerminologyConnector TerminologyConnector { get; set; }
        }

        public void Dispose()
        {
            // The static context is cleared first, and the connector is disposed before the server
            // it talks to.
            MultiTermServices.ServiceContext = null;
            _connector.Dispose();
            _server.Dispose();
        }
    }
}
