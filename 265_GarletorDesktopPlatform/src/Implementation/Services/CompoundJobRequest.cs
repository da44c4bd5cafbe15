/*
 * Bundles named job requests into one background job without an icon, copying its progress and
 * status-text flags from the first request.
 */
using System.Drawing;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.Services
{
	internal class CompoundJobRequest : ICompoundJobRequest
	{
		public CompoundJobRequest(string name, IJobRequest[] requests)
		{
			Name = name;
			Requests = requests;
		}

		public string Name { get; }

		public Icon Icon { get { return null; } }

		/// <summary>
		/// An empty Requests array throws here.
		/// </summary>
		public bool ReportsProgress => Requests[0].ReportsProgress;

		public bool ReportsStatusText => Requests[0].ReportsStatusText;

		public bool IsBackground { get { return true; } }

		public IJobRequest[] Requests { get; }
	}
}
