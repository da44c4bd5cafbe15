using System;
using System.Drawing;

namespace Garletor.MultiTerm.Desktop.Platform.Services
{
	/// <summary>
	/// Provides an abstract base class for jobs.
	/// After the job is added, the job service will call the Execute method. If the job is added while another job is already executing
	/// the job will wait in the queue until the currently executing job completes.
	/// </summary>
	public abstract class AbstractJobRequest : IJobRequest, IAbstractJobRequest
	{
		#region Private fields

		/// <summary>
		/// With the one-argument constructor, ReportsProgress and IsBackground start false and Icon
		/// starts null.
		/// </summary>
		private String _name;
		private bool _reportsProgress;
		private bool _isBackground;
		private Icon _icon;

		#endregion

		/// <summary>
		/// Initializes an instance of the <see cref="AbstractJobRequest"/> class.
		/// </summary>
		/// <param name="name">The name of the job.</param>
		protected AbstractJobRequest( String name )
		{
			// The name is validated here directly, with the same check the Name setter uses.
			Validation.NotNullOrEmpty( name, "name" );
			_name = name;
		}

		/// <summary>
		/// Initializes an instance of the <see cref="AbstractJobRequest"/> class.
		/// </summary>
		/// <param name="name">The name of the job.</param>
		/// <param name="reportsProgress">True if the job reports its progress; false otherwise.</param>
		protected AbstractJobRequest( String name, Boolean reportsProgress )
		{
			// This goes through the Name setter, so an invalid name throws here just as in the
			// other constructor.
			Name = name;
			ReportsProgress = reportsProgress;
		}

		#region AbstractJobRequest Members

		/// <summary>
		/// Gets or sets the name of the job.
		/// </summary>
		public String Name
		{
			get
			{
				return _name;
			}
			set
			{
				Validation.NotNullOrEmpty( value, "Name" );
				_name = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the job reports its progress.
		/// </summary>
		/// <value>
		/// True if the job reports its progress; false otherwise.
		/// </value>
		public bool ReportsProgress
		{
			get
			{
				return _reportsProgress;
			}
			set
			{
				_reportsProgress = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the job is executed in the background.
		/// </summary>
		/// <value>
		/// True if the job is being run in the background; false otherwise.
		/// </value>
		public bool IsBackground
		{
			get
			{
				return _isBackground;
			}
			set
			{
				_isBackground = value;
			}
		}

		/// <summary>
		/// Gets or sets the icon for the job.
		/// This icon is not used by the default UI but is available for custom job progress UIs.
		/// </summary>
		/// <value>
		/// The job icon.
		/// </value>
		public Icon Icon
		{
			get
			{
				return _icon;
			}
			set
			{
				_icon = value;
			}
		}


		/// <summary>
		/// Executes the job.
		/// </summary>
		/// <param name="context">The job execution context, used to access context information about the job and to report job
		/// progress if the job is reporting its progress i.e. <see cref="IJobRequest.ReportsProgress"/> returns true.</param>
		public abstract void Execute( IJobExecutionContext context );

		/// <summary>
		/// This method is invoked after the job is executed in the main thread. Use
		/// this method to for example to display the results of a background job to the user.
		/// </summary>
		/// <param name="job">The job information.</param>
		public virtual void AfterExecute( IJob job )
		{
		}

		#endregion
	}
}
