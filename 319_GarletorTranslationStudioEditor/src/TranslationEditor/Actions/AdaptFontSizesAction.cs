/*
 * Editor command that turns adaptive font sizing on or off for the source and target edit
 * controls, plus a base class that also offers font growing and shrinking. The base keeps cached
 * copies of both controls' font-size settings. It re-reads them and refreshes its state whenever
 * the standard edit-control display settings raise SettingsUpdated. Every change updates both
 * copies, writes them back and raises that event again, which also refreshes this instance. The
 * sealed action is radio-style, and its Checked state mirrors whether adaptive sizing is on for
 * both controls.
 */
using System;
using System.Collections.Generic;

using Garletor.Desktop.Platform.CommandBars;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	internal class AdaptFontSizesActionInfo : IActionMetaData
	{
		public string Id => "AdaptFontSizesAction";

		public string Text => StringResources.AdaptFontSizesAction_Name;
		public string TooltipText => StringResources.AdaptFontSizesAction_Description;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Control;
		public string TargetCommandBarSiteId => "EditorView";

		public string Category => StringResources.Category_Editor;
		public System.Drawing.Icon Icon => PluginResources.ChangeCase_Icon;
		public Garletor.Platform.Interfaces.CommandBars.ActionSize Size => Garletor.Platform.Interfaces.CommandBars.ActionSize.Large;

		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;

		public Type ActionType => typeof(AdaptFontSizesAction);
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}

	internal abstract class AdaptFontSizesAbstractAction : AbstractAction
	{
		private EditControlFontSizeSettings _sourceFontSizeSettings;
		private EditControlFontSizeSettings _targetFontSizeSettings;
		private readonly IDisplaySettings _displaySettings;

		protected AdaptFontSizesAbstractAction(IEditorPreferences editorPreferences)
		{
			this._displaySettings = editorPreferences.EditorDisplaySettings;
			// Subscribing keeps the cached copies current after changes made elsewhere. The
			// handler also calls the abstract UpdateState.
			this._displaySettings.StandardEditControlDisplaySettings.SettingsUpdated += StandardEditControlDisplaySettingsUpdated;
			this.GetFontSizeSettings();
		}

		private void StandardEditControlDisplaySettingsUpdated(object sender, EventArgs e)
		{
			this.GetFontSizeSettings();
			this.UpdateState();
		}

		private void GetFontSizeSettings()
		{
			this._sourceFontSizeSettings = this._displaySettings.GetFontSizeSettings(EditControlType.Source);
			this._targetFontSizeSettings = this._displaySettings.GetFontSizeSettings(EditControlType.Target);
		}

		protected abstract void UpdateState();

		protected void UpdateAdaptFontSizes(bool value)
		{
			// Only the adapt flag changes; each control keeps its own minimum and maximum.
			this._sourceFontSizeSettings.Update(value, this._sourceFontSizeSettings.MinFontSize, this._sourceFontSizeSettings.MaxFontSize);
			this._targetFontSizeSettings.Update(value, this._targetFontSizeSettings.MinFontSize, this._targetFontSizeSettings.MaxFontSize);
			this.UpdateFontSizeSettings();
		}

		/// <summary>
		/// Minimum and maximum both become the value, fixing the size: 12 gives min 12 and max 12
		/// for both controls.
		/// </summary>
		protected void UpdateFontSize(int value)
		{
			this._sourceFontSizeSettings.Update(this._sourceFontSizeSettings.AdaptFontSizes, value, value);
			this._targetFontSizeSettings.Update(this._targetFontSizeSettings.AdaptFontSizes, value, value);
			this.UpdateFontSizeSettings();
		}

		/// <summary>
		/// Adds 2 only if the result stays within 72: from 70 it grows to 72, and from 72 it does
		/// nothing.
		/// </summary>
		protected void GrowFontSize()
		{
			if (this.CanGrow)
			{
				this.UpdateFontSize(this.FontSize + shrinkRate);
			}
		}

		/// <summary>
		/// Subtracts 2 only if the result stays at or above 8: from 10 it shrinks to 8, and from 8
		/// it does nothing.
		/// </summary>
		protected void ShrinkFontSize()
		{
			if (this.CanShrink)
			{
				this.UpdateFontSize(this.FontSize - growthRate);
			}
		}

		private void UpdateFontSizeSettings()
		{
			this._displaySettings.SetFontSizeSettings(EditControlType.Source, this._sourceFontSizeSettings);
			this._displaySettings.SetFontSizeSettings(EditControlType.Target, this._targetFontSizeSettings);
			// Raising the event also runs this instance's own handler, which reloads both settings
			// and calls UpdateState.
			this._displaySettings.StandardEditControlDisplaySettings.FireSettingsUpdated();
		}

		/// <summary>
		/// True only when both source and target adapt their sizes.
		/// </summary>
		protected bool AdaptFontSizes => this._sourceFontSizeSettings.AdaptFontSizes && this._targetFontSizeSettings.AdaptFontSizes;

		/// <summary>
		/// The current size is read from the target control's minimum alone.
		/// </summary>
		private int FontSize => this._targetFontSizeSettings.MinFontSize;

		private const int shrinkRate = 2;
		private const int growthRate = 2;
		private const int maxFontSize = 72;
		private const int minFontSize = 8;

		protected bool CanGrow => (this.FontSize + shrinkRate) <= maxFontSize;

		protected bool CanShrink => (this.FontSize - growthRate) >= minFontSize;
	}

	internal sealed class AdaptFontSizesAction : AdaptFontSizesAbstractAction
	{
		public AdaptFontSizesAction(IEditorPreferences editorPreferences)
			: base(editorPreferences)
		{
			this.Style = Garletor.Platform.Interfaces.CommandBars.ActionStyle.Radio;
		}

		/// <summary>
		/// Sets the initial check state from the stored settings.
		/// </summary>
		protected override void OnInit()
		{
			base.OnInit();
			this.UpdateState();
		}

		public override void Execute()
		{
			// Writes settings only when Checked differs from the stored flag, which avoids a
			// needless save and event.
			if (this.Checked != this.AdaptFontSizes)
			{
				this.UpdateAdaptFontSizes(this.Checked);
			}
		}

		protected override void UpdateState()
		{
			this.Checked = this.AdaptFontSizes;
		}
	}
}
