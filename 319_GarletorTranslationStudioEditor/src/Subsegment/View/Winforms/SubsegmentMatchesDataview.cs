/*
 * Wraps the WPF subsegment matches view, hosted in an ElementHost, so a WinForms editor can use
 * it. Results are bound straight into the WPF list view, and selection changes from that view are
 * re-raised with this control as sender. The list and an information message panel share the same
 * space, and only one of them is visible at a time. Setting new shortcuts rebinds the current
 * items so the list picks up the new gestures.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using Garletor.TranslationStudio.Editor.Subsegment.Utils;
using Garletor.TranslationStudio.Editor.Subsegment.View.Wpf;
using Garletor.TranslationStudio.Editor.Subsegment.ViewModel;

namespace Garletor.TranslationStudio.Editor.Subsegment.View.Winforms
{
    public partial class SubsegmentMatchesDataview : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Re-raised from the hosted WPF control, and also raised with null when AddResults
        /// receives null results.
        /// </summary>
        public event EventHandler<SubSegmentMatchViewModel> OnSubsegmentMatchSelectionChanged;

        public SubsegmentMatchesDataview()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which is where the content control is created.
            subsegmentMatchesDataviewContentControl.OnSubsegmentMatchSelectionChanged +=
                SubsegmentMatchesDataviewContentControl_OnSubsegmentMatchSelectionChanged;
        }

        public bool ShowWhiteSpaceCharactersInfo { get; set; }

        private void SubsegmentMatchesDataviewContentControl_OnSubsegmentMatchSelectionChanged(object sender, SubSegmentMatchViewModel viewModel)
        {
            OnSubsegmentMatchSelectionChanged?.Invoke(this, viewModel);
        }

        public void AddResults(IEnumerable<SubSegmentMatchViewModel> results)
        {
            if (results == null)
            {
                // Null results make listeners see an empty selection as well as an empty list.
                OnSubsegmentMatchSelectionChanged?.Invoke(this, null);
            }
            // Hides any pending message and shows the list again before the new items are bound.
            UpdateInformationMessage(Visibility.Collapsed, null, string.Empty);
            subsegmentMatchesDataviewContentControl.MatchesListView.ItemsSource = results;
        }

        public void SetFontInformation(FontInformation fontInfo)
        {
            // Clearing first makes the bindings re-evaluate even when the same FontInformation
            // instance is passed again.
            subsegmentMatchesDataviewContentControl.FragmentMatchResultsControl.DataContext = null;
            subsegmentMatchesDataviewContentControl.FragmentMatchResultsControl.DataContext = fontInfo;
        }

        public void FragmentMatchResultActionInfo(Keys[] shortCuts)
        {
            // An empty array leaves the current gestures and list untouched.
            if (!shortCuts.Any())
            {
                return;
            }
            subsegmentMatchesDataviewContentControl.SetInputGestures(SubsegmentMatchesUtil.GetInputGestureCollection(shortCuts));
            var items = subsegmentMatchesDataviewContentControl.MatchesListView.ItemsSource;
            // Detaching and then rebinding the same items through AddResults regenerates the list
            // items with the new gestures. It also hides any information message.
            subsegmentMatchesDataviewContentControl.MatchesListView.ItemsSource = null;
            AddResults((IEnumerable<SubSegmentMatchViewModel>)items);
        }

        public void UpdateInformationMessage(Visibility visibility, ImageSource imageSource, string messageText)
        {
            // Visible shows the message and collapses the list. Any other value shows the list and
            // applies that value to the message grid.
            subsegmentMatchesDataviewContentControl.MatchesListView.Visibility = visibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
            subsegmentMatchesDataviewContentControl.InformationMessageGrid.Visibility = visibility;
            subsegmentMatchesDataviewContentControl.InformationMessageImage.Source = imageSource;
            subsegmentMatchesDataviewContentControl.InformationMessageText.Text = messageText;
        }
    }
}
