/*
 * Tests the editor's apply fragment match action with a window of its own, registered under the
 * subsegment matches id by a module added to the program. The test shows the TM window and
 * initializes the fragment window. It then opens a document whose memory holds one unit and waits
 * for TM results. After that it selects a fragment result in the window, which enables the action,
 * and applying it writes the fragment's translation into the active target. Unit and Tokenized
 * build that result's translation unit, with explicit word and whitespace tokens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationStudio.Api.Editor;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's fragment match action (319): the fragment the subsegment matches window has selected goes into the
    /// active target segment. The window hosts WPF controls, which Mono lacks, so a plain window holding the selected
    /// fragment match stands in for it (with the window's id), as the program finds it.
    /// </summary>
    public class FragmentMatchTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TheFragmentMatchActionPutsTheSelectedFragmentsTranslationIntoTheActiveTarget()
        {
            var file = _program.PreparedFile("{\"a\": \"Die rote Lampe leuchtet.\"}", ("Die rote Lampe ist aus.", "The red lamp is off."));
            // The module must be added before the program starts, so the editor view finds the
            // window's metadata when it builds its view parts.
            _program.Run(modules => modules.Add(new FragmentMatchesWindowModule()), (container, window) =>
            {
                var editorView = (AbstractDockingView)window.Views["EditorView"];
                // The editor's windows are shown in its view, which the program brings to the front first.
                window.ActiveView = editorView;
                editorView.ShowViewPart(editorView.ViewParts["EditorView.TranslationMemoryViewPart"]);
                var fragmentWindowReference = editorView.ViewParts["EditorView.SubsegmentMatchesViewPart"];
                // InitializeViewPart creates the view part, so ViewPart can be cast to this file's
                // window type.
                editorView.InitializeViewPart(fragmentWindowReference);
                var fragmentWindow = (FragmentMatchesWindow)fragmentWindowReference.ViewPart;
                var apply = window.ActionService.GetAction("ApplyFragmentMatchAction");
                var document = _program.Open(container, file);
                var segment = document.TargetSegments.First();
                document.EditingView.ActivateSegment(segment, true, false);
                // The ?. covers the time before the TM window exists. The wait ends only once it
                // holds results for the active segment.
                _program.WaitFor(() => container.GetInstance<IEditorService>().TranslationMemoryWindow?.EditorTranslationResults != null);
                // With no fragment selected yet, the action stays disabled.
                Assert.False(apply.Enabled);

                // "Die rote Lampe" (the segment's first five tokens) is found in the unit, whose "The red lamp" translates it.
                fragmentWindow.Select(new SubsegmentSearchResult(Unit(), 0, 5, 0, 5, 0, 5, SubsegmentMatchType.Full, null, 1f),
                    container.GetInstance<IEventAggregator>());
                Assert.True(apply.Enabled);
                apply.Execute();
                Assert.Equal("The red lamp", string.Concat(segment.Segment.Select(item => item.ToString())));
            });
        }

        internal static TranslationUnit Unit()
        {
            // A German source and an English target of five words each. Both are tokenized alike,
            // so token positions line up word for word.
            return new TranslationUnit(Tokenized("de-DE", "Die", "rote", "Lampe", "ist", "aus."), Tokenized("en-US", "The", "red", "lamp", "is", "off."));
        }

        private static Segment Tokenized(string culture, params string[] words)
        {
            var segment = new Segment(new System.Globalization.CultureInfo(culture));
            // The text goes in as one string, while the token list below is built separately from
            // the words.
            segment.Add(string.Join(" ", words));
            segment.Tokens = new List<Token>();
            foreach (var word in words)
            {
                // A space goes only between words, so there is none at the start or end. Five
                // words give nine tokens.
                if (segment.Tokens.Count > 0)
                {
                    segment.Tokens.Add(new SimpleToken(" ", TokenType.Whitespace));
                }
                segment.Tokens.Add(new SimpleToken(word, TokenType.Word));
            }
            return segment;
        }

        /// <summary>The subsegment matches window's id and place, with a fragment match selected.</summary>
        public sealed class FragmentMatchesWindow : AbstractViewPart, ISubsegmentMatchesWindow
        {
            /// <summary>
            /// Created on the first call to GetControl and reused after that.
            /// </summary>
            private Control _control;

            public event EventHandler CurrentSearchResultChanged;

            public SubsegmentSearchResult CurrentSearchResult { get; private set; }

            public void Select(SubsegmentSearchResult result, IEventAggregator eventAggregator)
            {
                // The property is set before the event is raised and the aggregator message is
                // published. This way, handlers of either one read the new result.
                CurrentSearchResult = result;
                CurrentSearchResultChanged?.Invoke(this, EventArgs.Empty);
                eventAggregator.Publish(new Garletor.TranslationStudio.Editor.EditorSubsegment.View.Wpf.Events.FragmentMatchCurrentSearchResultChanged());
            }

            public override IInternalUIControl GetControl()
            {
                return _control ?? (_control = new Control());
            }

            /// <summary>
            /// An empty user control; implementing IInternalUIControl is what lets the view part
            /// host it.
            /// </summary>
            private sealed class Control : System.Windows.Forms.UserControl, IInternalUIControl
            {
            }
        }

        private sealed class FragmentMatchesWindowMetadata : IViewPartMetadata
        {
            /// <summary>
            /// This Id must equal the view part key the test looks up, or the window is not found.
            /// </summary>
            public string Id => "EditorView.SubsegmentMatchesViewPart";
            public string TargetViewId => "EditorView";
            public string TargetViewName => "Editor";
            public ViewPartMetadataFlags Flags => 0;
            public Type ViewPartType => typeof(FragmentMatchesWindow);
            public string Title { get; set; } = "Fragment matches";
            public string Description { get; set; } = "Fragment matches";
            public System.Drawing.Icon Icon { get; set; }
            /// <summary>
            /// Docks the window at the bottom, tabbed after the TM window, in the editor's
            /// translation configuration.
            /// </summary>
            public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>
            {
                new DockingViewPartLayoutInfo
                {
                    PreferredLocation = DockedLocation.Bottom,
                    PreferredGroupStyle = DockingGroupStyle.Tabbed,
                    InsertAfter = "EditorView.TranslationMemoryViewPart",
                    TargetConfigurationId = "EditorView_TranslationConfiguration"
                }
            };
        }

        private sealed class FragmentMatchesWindowModule : IModule
        {
            public void Initialize(IContainer container)
            {
                // Only Initialize does work: it adds this metadata to the IViewPartMetadata
                // collection. The other two methods are left empty.
                container.AppendCollection<IViewPartMetadata, FragmentMatchesWindowMetadata>();
            }

            public void MinimumAPIFunctionality(IContainer container)
            {
            }

            public void StartServices(IContainer container)
            {
            }
        }
    }
}
