using System.Drawing;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services
{
	/// <summary>
	/// Represents a job request that executes one or more job requests in series.
	/// </summary>
	internal class CompoundJobRequest : ICompoundJobRequest
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CompoundJobRequest"/> class.
		/// </summary>
		/// <param name="name">Name of the job request.</param>
		/// <param name="requests">The requests that need executing.</param>
		public CompoundJobRequest( string name, IJobRequest[] requests )
		{
			_name = name;
			// The array is stored as given, so Requests hands back the caller's own array.
			_requests = requests;
		}

		/// <summary>
		/// Gets the name of the request.
		/// </summary>
		public string Name
		{
			get { return _name; }
		}

		/// <summary>
		/// Gets the icon to show with the job.
		/// </summary>
		public Icon Icon
		{
			get { return null; }
		}

		/// <summary>
		/// Gets a value indicating whether this job request reports progress.
		/// </summary>
		public bool ReportsProgress
		{
			// Taken from the first request only, so the array must hold at least one request; an
			// empty array makes this getter throw.
			get { return _requests[0].ReportsProgress; }
		}

		/// <summary>
		/// Gets a value indicating whether this job is a background job.
		/// </summary>
		public bool IsBackground
		{
			// Always true, whatever the inner requests report.
			get { return true; }
		}

		/// <summary>
		/// Gets the job requests in this compound request.
		/// </summary>
		public IJobRequest[] Requests
		{
			get { return _requests; }
		}

		private string _name;
		private IJobRequest[] _requests;
	}
}
