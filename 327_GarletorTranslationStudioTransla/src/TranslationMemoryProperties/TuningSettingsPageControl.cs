using System;
using System.Windows.Forms;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties
{
	/// <summary>
	/// The memory's performance and tuning: whether its fuzzy index statistics are recomputed when the settings are
	/// saved (checked to start with when they are out of date), and a button that re-indexes its units at once.
	/// </summary>
	internal class TuningSettingsPageControl : UserControl
	{
		private readonly CheckBox _recomputeCheckBox = new CheckBox { AutoSize = true, Text = StringResources.TuningSettingsPageControl_Recompute };
		private readonly Button _reindexButton = new Button { AutoSize = true, Text = StringResources.TuningSettingsPageControl_Reindex };
		private ITranslationMemoryManagementObject _translationMemory;

		public TuningSettingsPageControl()
		{
			var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
			panel.Controls.Add(_recomputeCheckBox);
			panel.Controls.Add(_reindexButton);
			_reindexButton.Click += (sender, e) => _translationMemory.Reindex();
			Controls.Add(panel);
		}

		public ITranslationMemoryManagementObject TranslationMemory
		{
			get { return _translationMemory; }
			set
			{
				_translationMemory = value;
				ResetToDefaults();
			}
		}

		public void ResetToDefaults()
		{
			_recomputeCheckBox.Checked = _translationMemory.TranslationMemory.ShouldRecomputeFuzzyIndexStatistics();
		}

		public void UpdateTranslationMemory()
		{
			if (_recomputeCheckBox.Checked)
			{
				_translationMemory.RecomputeStatistics();
			}
		}
	}
}
