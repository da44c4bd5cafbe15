/*
 * View model that exposes change notifications as delegate properties rather than events; only
 * code in this assembly can assign them, and the view part chains its forwarders onto them.
 */
using System;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.Editor.TranslationMemory;

public class NewTranslationMemoryViewPartViewModel : ObservableObject
{
	public EventHandler CurrentSearchResultChanged { get; internal set; }

	public EventHandler SelectionChanged { get; internal set; }

	public Action<object, EventArgs> SourceSelectionChanged { get; internal set; }

	public Action<object, EventArgs> TargetSelectionChanged { get; internal set; }

	public Action<object, EventArgs> CurrentSearchResultComponentChanged { get; internal set; }
}
