using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core.Segmentation;
using SegmentationRuleSet = Garletor.LanguagePlatform.Core.Segmentation.SegmentationRules;

namespace Garletor.TranslationStudio.TranslationMemoryManager.SegmentationRules
{
	/// <summary>
	/// Edits a language's segmentation rules in a grid, a row a rule (switched on, description, the patterns before and
	/// after the break); rows are added at the end and deleted with their row headers. OK keeps the rules that have a
	/// pattern, in their order, once every pattern is a regular expression.
	/// </summary>
	internal class SegmentationRulesDialog : Form
	{
		private readonly BindingList<SegmentationRule> _rules;

		public SegmentationRulesDialog(SegmentationRuleSet rules)
		{
			Text = StringResources.SegmentationRulesDialog_Title;
			StartPosition = FormStartPosition.CenterParent;
			Width = 700;
			Height = 400;
			_rules = new BindingList<SegmentationRule>(rules.Rules.Select(rule => rule.Clone()).ToList());
			var grid = new DataGridView
			{
				Dock = DockStyle.Fill, Name = "Rules", AutoGenerateColumns = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
				AllowUserToAddRows = true, AllowUserToDeleteRows = true
			};
			grid.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = nameof(SegmentationRule.IsEnabled), HeaderText = StringResources.SegmentationRulesDialog_Enabled, FillWeight = 15 });
			grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(SegmentationRule.Description), HeaderText = StringResources.SegmentationRulesDialog_Description });
			grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(SegmentationRule.PrecedingPattern), HeaderText = StringResources.SegmentationRulesDialog_PrecedingPattern });
			grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(SegmentationRule.FollowingPattern), HeaderText = StringResources.SegmentationRulesDialog_FollowingPattern });
			grid.DataSource = _rules;
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
			var cancelButton = new Button { Text = StringResources.TmFilterDialog_Cancel, DialogResult = DialogResult.Cancel };
			var okButton = new Button { Text = StringResources.TmFilterDialog_OK, DialogResult = DialogResult.OK };
			buttons.Controls.Add(cancelButton);
			buttons.Controls.Add(okButton);
			Controls.Add(grid);
			Controls.Add(buttons);
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		/// <summary>
		/// The rules as edited: the rows with a pattern before or after the break, in their order.
		/// </summary>
		public SegmentationRuleSet Rules => new SegmentationRuleSet
		{
			Rules = _rules.Where(rule => !string.IsNullOrEmpty(rule.PrecedingPattern) || !string.IsNullOrEmpty(rule.FollowingPattern)).ToList()
		};

		/// <summary>
		/// The message on the first pattern that is no regular expression; null when all are.
		/// </summary>
		internal string FindInvalidPattern()
		{
			foreach (SegmentationRule rule in Rules.Rules)
			{
				foreach (string pattern in new[] { rule.PrecedingPattern, rule.FollowingPattern }.Where(p => !string.IsNullOrEmpty(p)))
				{
					try
					{
						new Regex(pattern);
					}
					catch (ArgumentException ex)
					{
						return string.Format(CultureInfo.CurrentCulture, StringResources.SegmentationRulesDialog_InvalidPattern, pattern, rule.Description, ex.Message);
					}
				}
			}
			return null;
		}

		/// <summary>
		/// OK with a pattern that is no regular expression is reported, and the dialog stays open.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			string message = DialogResult == DialogResult.OK ? FindInvalidPattern() : null;
			if (message != null)
			{
				GlobalServices.MessageService.ShowError(message);
				e.Cancel = true;
			}
			base.OnFormClosing(e);
		}
	}
}
