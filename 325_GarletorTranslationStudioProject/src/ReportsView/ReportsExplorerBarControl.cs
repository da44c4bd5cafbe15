using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ReportsView
{
	/// <summary>
	/// The reports view's explorer bar: the reports in a tree, under a node for each language or each report type (as
	/// picked above the tree). The report node selected is the active report; a group node selected has no active
	/// report, its reports are the child reports. A change of the active report is published
	/// (<see cref="ActiveReportsChangedEvent"/>), which the report part follows.
	/// </summary>
	internal class ReportsExplorerBarControl : UserControl, IReportsExplorerBarControl, IInternalUIControl
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly ComboBox _groupBy;
		private readonly TreeView _tree;
		private List<IReport> _reports = new List<IReport>();

		public ReportsExplorerBarControl(IEventAggregator eventAggregator)
		{
			_eventAggregator = eventAggregator;
			_tree = new TreeView { Name = "Reports", Dock = DockStyle.Fill, HideSelection = false };
			_tree.AfterSelect += (sender, e) =>
			{
				// Selections made in code raise the change themselves.
				if (e.Action != TreeViewAction.Unknown)
				{
					OnActiveReportChanged();
				}
			};
			_groupBy = new ComboBox { Name = "GroupBy", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
			// In the order of ReportsViewGroupByCategory.
			_groupBy.Items.AddRange(new object[] { StringResources.ReportsExplorerBar_GroupByLanguage, StringResources.ReportsExplorerBar_GroupByReportType });
			_groupBy.SelectedIndex = (int)ReportsViewGroupByCategory.Language;
			_groupBy.SelectedIndexChanged += (sender, e) =>
			{
				var active = ActiveReport;
				Fill();
				ActiveReport = active;
			};
			Controls.Add(_tree);
			Controls.Add(_groupBy);
		}

		public event EventHandler ActiveReportChanged;

		public IReport ActiveReport
		{
			get => _tree.SelectedNode?.Tag as IReport;
			set
			{
				_tree.SelectedNode = value == null ? null : _tree.Nodes.Cast<TreeNode>().SelectMany(group => group.Nodes.Cast<TreeNode>()).FirstOrDefault(node => node.Tag == value);
				OnActiveReportChanged();
			}
		}

		/// <summary>
		/// The reports of the group selected; the active report alone; all reports when nothing is selected.
		/// </summary>
		public IEnumerable<IReport> ChildReports
		{
			get
			{
				var node = _tree.SelectedNode;
				if (node == null)
				{
					return _reports;
				}
				return node.Tag is IReport report ? new[] { report } : node.Nodes.Cast<TreeNode>().Select(child => (IReport)child.Tag);
			}
		}

		public IEnumerable<IReport> Reports
		{
			get => _reports;
			set
			{
				_reports = value?.ToList() ?? new List<IReport>();
				Fill();
			}
		}

		public ReportsViewGroupByCategory SelectedGroupByCategory => (ReportsViewGroupByCategory)_groupBy.SelectedIndex;

		public TreeView TreeView => _tree;

		public void ActivateFirstReport()
		{
			ActiveReport = _reports.Count == 0 ? null : (IReport)_tree.Nodes[0].Nodes[0].Tag;
		}

		public void RemoveReport(IReport report)
		{
			_reports.Remove(report);
			foreach (TreeNode group in _tree.Nodes)
			{
				var node = group.Nodes.Cast<TreeNode>().FirstOrDefault(child => child.Tag == report);
				if (node != null)
				{
					group.Nodes.Remove(node);
					if (group.Nodes.Count == 0)
					{
						_tree.Nodes.Remove(group);
					}
					return;
				}
			}
		}

		/// <summary>
		/// A node for each language (reports on all languages under their own) or each report type (the
		/// reports' name), in the order of the reports.
		/// </summary>
		private void Fill()
		{
			_tree.BeginUpdate();
			_tree.Nodes.Clear();
			foreach (var group in _reports.GroupBy(GroupName))
			{
				var groupNode = _tree.Nodes.Add(group.Key);
				foreach (var report in group)
				{
					groupNode.Nodes.Add(new TreeNode(report.Name) { Tag = report });
				}
				groupNode.Expand();
			}
			_tree.EndUpdate();
		}

		private string GroupName(IReport report)
		{
			if (SelectedGroupByCategory == ReportsViewGroupByCategory.ReportType)
			{
				return report.Name;
			}
			return report.Language?.DisplayName ?? StringResources.AllLanguages;
		}

		private void OnActiveReportChanged()
		{
			ActiveReportChanged?.Invoke(this, EventArgs.Empty);
			_eventAggregator.Publish(new ActiveReportsChangedEvent());
		}
	}
}
