/*
 * Design-time IJob holding only what a job list shows: Name, Status, PercentComplete and
 * StatusMessage are settable, and reading any other property or calling Cancel throws
 * NotImplementedException. Its two events are never raised, so nothing is notified when the
 * settable values change.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Platform.UI.DesignTime
{
	[ExcludeFromCodeCoverage]
	internal class FakeJob : IJob
	{
		#region IJob Members

		public string Name { get; set; }

		public Icon Icon { get { throw new NotImplementedException(); } }

		public IAbstractJobRequest Request { get { throw new NotImplementedException(); } }

		public IJobService JobService { get { throw new NotImplementedException(); } }

		public JobStatus Status { get; set; }

		public bool IsFinished { get { throw new NotImplementedException(); } }

		public int PercentComplete { get; set; }

		public string StatusMessage { get; set; }

		public bool IsBackground { get { throw new NotImplementedException(); } }

		public bool ReportsProgress { get { throw new NotImplementedException(); } }

		public Exception Exception {  get { throw new NotImplementedException(); } }

		public event JobEventHandler StatusChanged;

		public event JobEventHandler Finished;

		public void Cancel()
		{
			throw new NotImplementedException();
		}

		#endregion
	}
}
