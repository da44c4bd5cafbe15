/*
 * Drives AbstractWizard without a window. A Form stub stands in for the wizard dialog: it records
 * what the wizard sets on it and raises its button events on request. Page and Reference stubs
 * supply pages whose willingness to move on or cancel is set through plain fields. Wizard adds the
 * references in the order given, and the tests read the form's properties and the ProgressHeader
 * items to see where the wizard stands. The last test checks the header view model's width
 * arithmetic on its own.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Platform.UI.Wizard.Framework;
using Xunit;

namespace Garletor.Tests.PlatformUI
{
    /// <summary>
    /// A wizard takes its window from page to page: Next goes to the next page available, Back to
    /// the page shown before, the progress header follows and can take the user back to a page
    /// visited, and Finish ends the wizard with its data finished.
    /// </summary>
    public class WizardTests
    {
        /// <summary>
        /// Records which of the two ending callbacks the wizard called on its data.
        /// </summary>
        private class Data : AbstractWizardData
        {
            public bool Finished;
            public bool Cancelled;

            public override void OnFinish() => Finished = true;

            public override void OnCancel() => Cancelled = true;
        }

        private class Page : AbstractWizardPage<Data>
        {
            /// <summary>
            /// Leaves is what OnNext returns and Cancels what OnCancel returns. Setting either to
            /// false makes the page refuse that move.
            /// </summary>
            public bool Leaves = true;
            public bool Cancels = true;

            public override IWizardControl GetControl() => null;

            public override void OnShow(bool first, bool back)
            {
            }

            public override bool OnNext() => Leaves;

            public override bool OnFinish() => true;

            public override bool OnCancel() => Cancels;

            public override void Dispose()
            {
            }
        }

        /// <summary>
        /// Name repeats Id, so the page title that the wizard puts on the form can be compared with
        /// the id.
        /// </summary>
        private class Reference : IWizardPageReference<Data>
        {
            public Reference(string id, Page page)
            {
                Id = id;
                WizardPage = page;
            }

            public string Id { get; }
            public string Name => Id;
            public string Description => null;
            public Icon Icon => null;
            public string HelpTopic => null;
            /// <summary>
            /// Every reference is available by default; the Options page is made unavailable on the
            /// page itself instead.
            /// </summary>
            public bool IsAvailableByDefault => true;
            public IWizardPage<Data> WizardPage { get; }

            public void Dispose()
            {
            }
        }

        /// <summary>The wizard window, showing what the wizard tells it.</summary>
        private class Form : IWizardForm<Data>
        {
            public event CancelEventHandler Next;
            public event CancelEventHandler Back;
            public event CancelEventHandler Cancel;
            public event CancelEventHandler Finish;
            public event CancelEventHandler Closing;
            public event EventHandler Closed;
            public event EventHandler Help;

            public string Title { get; set; }
            public Icon TitleIcon { get; set; }
            public bool ShowHeader { get; set; }
            public string PageTitle { get; set; }
            public string PageSubTitle { get; set; }
            public Icon PageIcon { get; set; }
            public bool NextButtonEnabled { get; set; }
            public bool CancelButtonEnabled { get; set; }
            public bool BackButtonEnabled { get; set; }
            public bool FinishButtonEnabled { get; set; }
            public string FinishButtonText { get; set; }
            public WizardAcceptButton DefaultButton { get; set; }
            public IWin32Window NativeWindow => null;
            public bool IsVisible => true;
            /// <summary>
            /// Stays null until Close is called; it is set before Closed is raised.
            /// </summary>
            public WizardDialogResult? ClosedWith;

            public void Show(IWin32Window owner)
            {
            }

            public void Close(WizardDialogResult result)
            {
                ClosedWith = result;
                Closed?.Invoke(this, EventArgs.Empty);
            }

            /// <summary>
            /// Returns None at once, with no modal loop.
            /// </summary>
            public WizardDialogResult ShowDialog(IWin32Window owner) => WizardDialogResult.None;

            public void ReloadCurrentPage(IWizardPageReference<Data> wizardPageReference)
            {
            }

            /// <summary>
            /// Raises the selected event with fresh CancelEventArgs and returns true unless a
            /// handler set Cancel. With no handler subscribed the result is true. Pressing Next
            /// while the page's Leaves is false is expected to return false.
            /// </summary>
            public bool Press(Func<Form, CancelEventHandler> button)
            {
                var e = new CancelEventArgs();
                button(this)?.Invoke(this, e);
                return !e.Cancel;
            }

            /// <summary>
            /// Events can be read as delegates only inside their class, so these properties let the
            /// selector passed to Press reach them.
            /// </summary>
            public CancelEventHandler NextButton => Next;
            public CancelEventHandler CancelButton => Cancel;

            public void Dispose()
            {
            }
        }

        private class Wizard : AbstractWizard<Data>
        {
            private readonly Reference[] _pages;

            public Wizard(Data data, Form form, ProgressHeader header, params Reference[] pages)
                : base("TestWizard", data, form, header)
            {
                _pages = pages;
            }

            /// <summary>
            /// Adds the pages in constructor order, and that order is what the header indexes and
            /// Next follow.
            /// </summary>
            protected override void AddWizardPages()
            {
                foreach (var page in _pages)
                {
                    AddWizardPage(page);
                }
            }
        }

        [Fact]
        public void Next_skips_an_unavailable_page_the_header_goes_back_and_Finish_ends_with_the_data_finished()
        {
            var data = new Data();
            var form = new Form();
            var header = new ProgressHeader();
            var wizard = new Wizard(data, form, header,
                new Reference("Files", new Page()), new Reference("Options", new Page { Available = false }), new Reference("Summary", new Page()));
            var finished = false;
            wizard.Finished += (s, e) => finished = true;

            wizard.ShowDialog(null);
            Assert.Equal("Files", form.PageTitle);
            Assert.False(form.BackButtonEnabled);
            // The unavailable page gets index -1, and the numbering counts available pages only:
            // Files 1, Summary 2.
            Assert.Equal(new[] { 1, -1, 2 }, header.ProgressHeaderItems.Select(i => i.PageIndex));

            // Next from Files skips Options and lands on Summary, the last page, so Next is
            // disabled and Back enabled.
            Assert.True(form.Press(f => f.NextButton));
            Assert.Equal("Summary", form.PageTitle);
            Assert.False(form.NextButtonEnabled);
            Assert.True(form.BackButtonEnabled);
            // The header list still holds all three pages, so Summary is at position 2 even though
            // its page index is 2 of 2.
            Assert.True(header.ProgressHeaderItems[2].IsCurrentPage);

            // Choosing the first header item takes the wizard straight back to Files.
            header.MoveToSelectedPage(header.ProgressHeaderItems[0]);
            Assert.Equal("Files", form.PageTitle);

            wizard.Next();
            // Finish is expected to call the data's OnFinish, raise Finished and close the form
            // with OK.
            Assert.True(wizard.Finish());
            Assert.True(data.Finished && finished);
            Assert.Equal(WizardDialogResult.OK, form.ClosedWith);
        }

        [Fact]
        public void A_page_that_refuses_keeps_the_wizard_where_it_is()
        {
            var data = new Data();
            var form = new Form();
            var files = new Page { Leaves = false, Cancels = false };
            // No progress header here; the wizard is expected to work without one.
            var wizard = new Wizard(data, form, null, new Reference("Files", files), new Reference("Summary", new Page()));

            wizard.ShowDialog(null);
            // The refused Next leaves the page title on Files.
            Assert.False(form.Press(f => f.NextButton));
            Assert.Equal("Files", form.PageTitle);

            // A refused cancel both reports false and keeps the data's OnCancel from running.
            Assert.False(form.Press(f => f.CancelButton));
            Assert.False(data.Cancelled);

            // The same page now agrees, so the next Cancel press goes through to the data.
            files.Cancels = true;
            Assert.True(form.Press(f => f.CancelButton));
            Assert.True(data.Cancelled);
        }

        [Fact]
        public void The_progress_header_of_a_wizard_with_one_page_gets_finite_widths()
        {
            var header = new WizardProgressHeaderViewModel();
            header.ProgressHeaderItems.Add(new ProgressHeaderItem { PageIndex = 1, TotalPages = 1, IsAvailable = true });

            // For a single page the line and text widths are expected to be 140 and 160, which add
            // up to the 300 passed in.
            header.ResizeItems(300, 20);

            Assert.Equal(140, header.ProgressHeaderItems[0].ItemLineWidth);
            Assert.Equal(160, header.ProgressHeaderItems[0].ItemTextWidth);
        }
    }
}
