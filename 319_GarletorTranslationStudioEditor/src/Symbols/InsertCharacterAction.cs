using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudio.Editor.Symbols
{
	internal class InsertCharacterActionInfo : IActionMetaData
	{
		public string Id => "InsertCharacterAction";
		public string Text => StringResources.InsertCharacterAction_Name;
		public string TooltipText => StringResources.InsertCharacterAction_Description;
		public Icon Icon => ImageResources.charmap;
		public ActionSize Size => ActionSize.LargeIconWithText;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
		public string TargetCommandBarSiteId => "EditorView";
		public string Category => StringResources.Category_Editor;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(InsertCharacterAction);
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}

	/// <summary>
	/// Opens the character map window (one at a time, brought to the front when it is open already): the character
	/// picked goes into the active target segment and becomes a shortcut button.
	/// </summary>
	internal class InsertCharacterAction : AbstractActiveDocumentEditingViewAction
	{
		private readonly ICharMapRepository _charMapRepository;
		private readonly ITelemetryService _telemetryService;
		// The character map window (WPF), held as an object so that the action loads where WPF does not (Mono): the
		// window's type is met only when the action runs.
		private object _window;

		public InsertCharacterAction(IEditorService editorService, ICharMapRepository charMapRepository, ITelemetryService telemetryService)
			: base("InsertCharacterAction", StringResources.InsertCharacterAction_Name, editorService)
		{
			_charMapRepository = charMapRepository;
			_telemetryService = telemetryService;
		}

		protected override bool IsActionEnabled()
		{
			return base.IsActionEnabled() && ActiveEditingView is SideBySideDocumentEditingView;
		}

		public override void Execute()
		{
			ShowWindow();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ShowWindow()
		{
			var window = _window as CharMapWindow.MainWindow;
			if (window == null)
			{
				window = new CharMapWindow.MainWindow(new CharMapViewModel(_charMapRepository, new EditorInteractionService(EditorService), _telemetryService));
				System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(window);
				window.Closed += Window_Closed;
				_window = window;
			}
			if (window.IsVisible)
			{
				if (window.WindowState == System.Windows.WindowState.Minimized)
				{
					window.WindowState = System.Windows.WindowState.Normal;
				}
				window.Activate();
			}
			else
			{
				window.Show();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Window_Closed(object sender, EventArgs e)
		{
			((CharMapWindow.MainWindow)sender).Closed -= Window_Closed;
			_window = null;
		}
	}
}
