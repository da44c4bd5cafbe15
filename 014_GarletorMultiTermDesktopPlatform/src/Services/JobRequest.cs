using System;

namespace Garletor.MultiTerm.Desktop.Platform.Services
{
	/// <summary>
	/// Represents a generic job request.
	/// </summary>
	/// <remarks>
	/// 	<para>This class provides more flexibility than the <see cref="AbstractJobRequest"/> by allowing external users to
	/// specify the job functionality via delegates.</para>
	/// </remarks>
	public class JobRequest : AbstractJobRequest
	{
		private ExecuteJobDelegate _executeJobDelegate;
		private AfterExecuteJobDelegate _afterExecuteJobDelegate;

		/// <summary>
		/// Initializes an instance of the <see cref="JobRequest"/> class.
		/// </summary>
		/// <param name="name">The name of the job.</param>
		/// <param name="executeJobDelegate">The delegate that is invoked when the execution begins.</param>
		/// <param name="afterExecuteJobDelegate">The delegate that is invoked when the execution ends.</param>
		/// <param name="reportsProgress">A value indicating whether this job reports progress or not.</param>
		public JobRequest( String name, ExecuteJobDelegate executeJobDelegate, AfterExecuteJobDelegate afterExecuteJobDelegate, bool reportsProgress )
			: base( name )
		{
			// The base constructor has already validated the name; this check repeats it.
			Validation.NotNullOrEmpty( name, "name" );
			Validation.NotNull( executeJobDelegate, "executeJobDelegate" );
			// Both delegates must be non-null. Pass a no-op delegate when nothing should happen
			// after execution.
			Validation.NotNull( afterExecuteJobDelegate, "afterExecuteJobDelegate" );

			_executeJobDelegate = executeJobDelegate;
			_afterExecuteJobDelegate = afterExecuteJobDelegate;
			// This is set after the base constructor, which leaves ReportsProgress false.
			ReportsProgress = reportsProgress;
		}

		/// <summary>
		/// Invoked automatically when the job starts the execution.
		/// </summary>
		/// <param name="context">The job execution context.</param>
		public override void Execute( IJobExecutionContext context )
		{
			// Exceptions from the delegate propagate to the caller of Execute.
			_executeJobDelegate( context );
		}

		/// <summary>
		/// Invoked automatically when the job execution completed.
		/// </summary>
		/// <param name="job">The completed job.</param>
		public override void AfterExecute( IJob job )
		{
			if ( _afterExecuteJobDelegate != null )
			{
				_afterExecuteJobDelegate( job );
			}
		}

	}
}
