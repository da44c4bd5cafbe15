/*
 * Binds Ctrl+Shift+Enter to an action whose execution only publishes an
 * apply-selected-AI-translation event through the injected event aggregator, so whichever
 * subscribers listen do the actual work. The metadata class describes that action to the command
 * system by pointing at its type and supplying its id, text, tooltip, icon and category.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Editor.AIAssistant.Events;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.AIAssistant.Actions;

[Shortcut(Keys.Shift | Keys.Control | Keys.Enter)]
class ApplySelectedAITranslationAction(IEventAggregator eventAggregator) : AbstractAction
{
    private readonly IEventAggregator _eventAggregator = eventAggregator;

    public override void Execute()
    {
        // A fresh, data-free event is published on every execution, so repeated presses each
        // notify subscribers again.
        _eventAggregator.Publish(new ApplySelectedAITranslationEvent());
    }
}

class ApplySelectedAITranslationMetaData : IActionMetaData
{
    public string Id => "AIAssistant_ApplySelectedTranslation";

    public bool CanChangeShortcut => true;

    public bool VisibleToUsers => true;

    public Type ActionType => typeof(ApplySelectedAITranslationAction);

    /// <summary>
    /// An empty collection places this action on no command bar location.
    /// </summary>
    public IEnumerable<IActionLocation> Locations => [];

    public string Text => StringResources.ApplyAISelectedTranslation;

    public string TooltipText => StringResources.ApplyAISelectedTranslation;

    public Icon Icon => ImageResources.ApplyTranslationAction;

    public ActionSize Size => default;

    public PluginTargetCommandBarSiteType TargetCommandBarSiteType => default;

    public string TargetCommandBarSiteId => null;

    public string Category => StringResources.AIAssistant;
}
