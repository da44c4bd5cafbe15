/*
 * Registers the editor-view command that translates the active segment again through the
 * document's translation provider. Enabled is recomputed by one rule on two triggers: a change in
 * the active-segment condition, and a provider status event from the event aggregator. Execute
 * first removes the segment's entry from the document's translations cache. It then builds a
 * translator factory from the injected telemetry, window and logging services, and asks the
 * document to translate the active target segment with it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Api.Editor.Events;
using Garletor.TranslationStudio.Editor.Translation;
using Garletor.TranslationStudio.Editor.Util;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    class TranslateActiveSegmentActionInfo : IActionMetaData
    {
        #region IActionMetaData Members

        public string Id
        {
            get
            {
                return "TranslateActiveSegmentAction";
            }

        }

        public string Text
        {
            get
            {
                return StringResources.TranslateActiveSegmentAction_Name;
            }
        }
        public string TooltipText
        {
            get
            {
                return StringResources.TranslateActiveSegmentAction_Description;
            }
        }

        public System.Drawing.Icon Icon
        {
            get
            {
                return ImageResources.TranslateActiveSegmentAction_Icon;
            }
        }

        public bool CanChangeShortcut
        {
            get
            {
                return true;
            }
        }

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(TranslateActiveSegmentAction);

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType
        {
            get
            {
                return PluginTargetCommandBarSiteType.Editor;
            }
        }

        public string TargetCommandBarSiteId
        {
            get
            {
                return "EditorView";
            }
        }

        public string Category
        {
            get
            {
                // Listed under the general editor category, not the TM window category used by the
                // other commands here.
                return StringResources.Category_Editor;
                
            }
        }

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

        public ActionSize Size => ActionSize.SmallOnly;

        #endregion
    }

    /// <summary>
    /// The default binding is Ctrl+Shift+T. Users can rebind it, since CanChangeShortcut returns
    /// true.
    /// </summary>
    [ShortcutAttribute(Keys.T | Keys.Control | Keys.Shift)]
    class TranslateActiveSegmentAction : AbstractAction
    {
        private readonly IStudioWindow _studioWindow;
        private readonly ITelemetryService _telemetryService;
        private readonly IActiveSegmentCondition _condition;
        private readonly ILoggerFactory _loggerFactory;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// All dependencies are injected. Only the condition and the event aggregator are used
        /// before Execute; the studio window, telemetry service and logger factory only feed the
        /// translator factory.
        /// </summary>
        public TranslateActiveSegmentAction(IStudioWindow studioWindow, ITelemetryService telemetryService, IActiveSegmentCondition condition, ILoggerFactory loggerFactory, IEventAggregator eventAggregator)
        {
            _studioWindow = studioWindow;
            _telemetryService = telemetryService;
            _condition = condition;
            _loggerFactory = loggerFactory;
            _eventAggregator = eventAggregator;
        }

        protected override void OnInit()
        {
            base.OnInit();
            _condition.ValueChanged += _condition_ValueChanged;
            // Sets the initial state immediately instead of waiting for the first event.
            Enabled = IsActionEnabled();
            // Provider status can change while the active segment stays the same. This second
            // subscription keeps Enabled current when CanTranslate changes.
            _eventAggregator.GetEvent<EditorTranslationProviderStatusChangedEvent>().Subscribe(OnEditorTranslationProviderStatusChanged);
        }

        private void _condition_ValueChanged(ICondition condition)
        {
            Enabled = IsActionEnabled();
        }

        private void OnEditorTranslationProviderStatusChanged(EditorTranslationProviderStatusChangedEvent @event)
        {
            Enabled = IsActionEnabled();
        }

        private bool IsActionEnabled()
        {
            // A null active document or provider yields false through the null-conditional chain
            // and ?? false. Example: a true condition with no provider gives false, and a true
            // condition with CanTranslate true gives true.
            return _condition.Value && (_condition.ActiveDocument?.EditorTranslationProvider?.CanTranslate ?? false);
        }

        public override void Execute()
        {
            // Execute dereferences ActiveView and ActiveTargetSegment without checks and relies on
            // Enabled having required a true condition. The cache key comes from the active target
            // segment. The ?. on the next line skips the removal when the document has no cache.
            var cachekey = _condition.ActiveView.ActiveTargetSegment.Segment.GenerateCacheKey();
            _condition.ActiveDocument.TranslationsCache?.Remove(cachekey);

            // A new factory is built on every run from the injected services, and the document's
            // TranslateSegment call uses it for the active target segment.
            var factory = new TranslatorFactory(_telemetryService, _studioWindow, _loggerFactory);
            _condition.ActiveDocument.TranslateSegment(_condition.ActiveView.ActiveTargetSegment, factory);
        }
    }
}
