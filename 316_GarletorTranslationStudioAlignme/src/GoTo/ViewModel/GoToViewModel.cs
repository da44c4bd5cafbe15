/*
 * Turns the Go To pane's selection flags into a GoToModel and publishes it, with a direction, as a
 * GoToAlignmentEvent. The Previous and Next commands each build the event from the current flags,
 * publish it through the event aggregator and then pass the same event to the telemetry recorder.
 * Within each criterion the Any flag takes precedence over the specific flags. The constructor
 * sets the three Any flags, so a fresh view model searches without filters.
 */
using Garletor.Core.Processing.Alignment.Common;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.AlignmentEditor.GoTo.Model;

namespace Garletor.TranslationStudio.AlignmentEditor.GoTo.ViewModel
{
    public class GoToViewModel : ViewModelBase, IAlignmentGoToViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IAlignmentTelemetryRecorder _alignmentTelemetryRecorder;

        public GoToViewModel(IEventAggregator eventAggregator, IAlignmentTelemetryRecorder alignmentTelemetryRecorder)
        {
            _eventAggregator = eventAggregator;
            _alignmentTelemetryRecorder = alignmentTelemetryRecorder;
            PreviousCommand = new DelegateCommand(ExecutePreviousCommand);
            NextCommand = new DelegateCommand(ExecuteNextCommand);
            // Only the Any flags are set; the specific flags stay false.
            SetDefaultValues(true);
        }

        public DelegateCommand PreviousCommand { get; }

        public DelegateCommand NextCommand { get; }

        public bool IsAnyStatusChecked { get; set; }

        public bool IsConfirmedStatusChecked { get; set; }

        public bool IsUnconfirmedStatusChecked { get; set; }       
        
        public bool IsAnyQualityChecked { get; set; }

        public bool IsGoodQualityChecked { get; set; }

        public bool IsAverageQualityChecked { get; set; }

        public bool IsBadQualityChecked { get; set; }

        public bool IsAnyConnectionChecked { get; set; }

        public bool IsSingleConnectionChecked { get; set; }

        public bool IsMultipleConnectionChecked { get; set; }
        
        public bool IsDisconnectedConnectionChecked { get; set; }
        
        private void ExecuteNextCommand()
        {
            // Publishing comes first, so an exception from the recorder is raised only after
            // navigation has already been requested.
            var eventData = GetNavigationData(NavigationDirection.Next);
            _eventAggregator.Publish(eventData);
            _alignmentTelemetryRecorder.RecordGoToAction(eventData);
        }

        private void ExecutePreviousCommand()
        {
            // Same as ExecuteNextCommand except for the direction.
            var eventData = GetNavigationData(NavigationDirection.Previous);
            _eventAggregator.Publish(eventData);
            _alignmentTelemetryRecorder.RecordGoToAction(eventData);
        }

        private GoToAlignmentEvent GetNavigationData(NavigationDirection direction)
        {
            // A new model is built on every command, so it reflects the flags at the moment the
            // command runs.
            var goToModel = new GoToModel
            {
                AlignmentConfirmed = GetAlignmentStatus(),
                AlignmentQuality = GetAlignmentQuality(),
                AlignmentConnection = GetAlignmentConnection()
            };

            return new GoToAlignmentEvent
            {
                GoToModel = goToModel,
                NavigationDirection = direction
            };
        }

        /// <summary>
        /// Only the Any flags are changed; the specific flags keep their values, which the getters
        /// ignore while Any is set.
        /// </summary>
        private void SetDefaultValues(bool value)
        {
            IsAnyStatusChecked = value;
            IsAnyConnectionChecked = value;
            IsAnyQualityChecked = value;
        }

        private bool? GetAlignmentStatus()
        {
            // When Any is unchecked, IsUnconfirmedStatusChecked is never read: the result is
            // IsConfirmedStatusChecked, so with neither specific flag set the search looks for
            // unconfirmed alignments (false).
            return IsAnyStatusChecked ? null : IsConfirmedStatusChecked;
        }

        private AlignmentQuality? GetAlignmentQuality()
        {
            // Flags are tested in the order Any, Good, Average, Bad and the first set one wins,
            // e.g. Good and Bad both checked gives Good.
            if (IsAnyQualityChecked)
            {
                return null;
            }

            if (IsGoodQualityChecked)
            {
                return AlignmentQuality.Good;
            }

            if (IsAverageQualityChecked)
            {
                return AlignmentQuality.Average;
            }

            // With no quality flag set at all the result is null, which QualityCondition treats as
            // no quality filter.
            return IsBadQualityChecked ? AlignmentQuality.Bad : null;
        }

        private AlignmentConnection GetAlignmentConnection()
        {
            if (IsAnyConnectionChecked)
            {
                return AlignmentConnection.Any;
            }

            // Disconnected is tested before Single and Multiple, so it wins if several are set;
            // DisconnectedCondition then accepts it only when status and quality are both null.
            if (IsDisconnectedConnectionChecked)
            {
                return AlignmentConnection.Disconnected;
            }

            if (IsSingleConnectionChecked)
            {
                return AlignmentConnection.Single;
            }

            if (IsMultipleConnectionChecked)
            {
                return AlignmentConnection.Multiple;
            }

            //default 
            return AlignmentConnection.Any;
        }
    }
}
