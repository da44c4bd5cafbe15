using System.Drawing;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.ProjectManagement.ReportsView
{
	/// <summary>
	/// The reports view, after the files view: its explorer bar (<see cref="ReportsExplorerBarControl"/>) lists the
	/// current project's reports, grouped, and the report part (<see cref="ReportViewPart"/>) shows the one picked or
	/// the list of a group.
	/// </summary>
	internal class ReportsView : AbstractDockingView
	{
		public const string ReportsViewId = "ReportsView";

		private readonly IEventAggregator _eventAggregator;
		private ReportsExplorerBarControl _explorerBar;

		public ReportsView(ILoggerFactory loggerFactory, IStudioWindow studioWindow, IEventAggregator eventAggregator)
			: base(loggerFactory, studioWindow, eventAggregator)
		{
			_eventAggregator = eventAggregator;
		}

		public override string Id => ReportsViewId;

		public override string Name => Garletor.Desktop.Platform.StringResources.ReportsView_Name;

		public override string Description => StringResources.ReportsView_Description;

		public override Icon Icon => ImageResources.ReportsView;

		public override string InsertAfter => "FilesView";

		/// <summary>
		/// Made once: the report part asks for it to follow the report picked.
		/// </summary>
		public override IInternalUIControl GetExplorerBarControl()
		{
			return _explorerBar ?? (_explorerBar = new ReportsExplorerBarControl(_eventAggregator));
		}

		public override void Dispose()
		{
			_explorerBar?.Dispose();
			base.Dispose();
		}
	}
}
