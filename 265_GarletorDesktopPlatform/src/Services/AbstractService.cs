using System;
using System.Diagnostics.CodeAnalysis;
using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.Platform.Services
{
	/// <summary>
	/// Provides an abstract base class for services.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Services are advertised by their identity i.e. by the <see cref="Type"/> that identifies them. Service interface
	/// types should be defined such that they can be advertised by themselves. Using interfaces for the service identity offers 
	/// greater loose coupling than service implementations class names.
	/// </para>
	/// </remarks>
	[SuppressMessage( "Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Start", Justification = "Compliance with the Platform Team, the name is used in a lot of services" )]
	[SuppressMessage( "Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Stop", Justification = "Compliance with the Platform Team, the name is used in a lot of services" )]
	public abstract class AbstractService : IService
	{
		private IServiceContext _context;
		private bool _isStarted;

		/// <summary>
		/// Gets a value indicating whether the service is already started.
		/// </summary>
		/// <value>
		/// true if it is started; false otherwise.
		/// </value>
		/// <remarks>
		/// The Start method and by extension the OnStart method will not be called if this method
		/// returns true when the service context is started. Set to true once the service instance
		/// is started.
		/// </remarks>
		public bool IsStarted
		{
			get
			{
				return _isStarted;
			}
		}

		/// <summary>
		/// Gets the context of this service.
		/// </summary>
		public IServiceContext Context
		{
			get
			{
				return _context;
			}
		}

		/// <summary>
		/// Starts the service.
		/// </summary>
		/// <param name="context">
		/// The context in which the service is running.
		/// </param>
		/// <remarks>
		/// The service context calls this method only once and only once for each
		/// invocation of the Start method on the context, as long as it hasn't stopped
		/// since the service instance was created.
		/// </remarks>
		public void Start( IServiceContext context )
		{
			// The context is assigned before OnStart so overrides can use it. It is not cleared on
			// Stop.
			_context = context;
			// IsStarted is set only after OnStart returns. If OnStart throws, IsStarted stays
			// false while Context is already assigned.
			OnStart();
			_isStarted = true;
		}

		/// <summary>
		/// Starts the service outside a service context.
		/// </summary>
		public void Start()
		{
			Start(null);
		}

		/// <summary>
		/// Stops the service.
		/// </summary>
		/// <remarks>The service context might stop a service that hasn't yet been started.</remarks>
		public void Stop()
		{
			// OnStop also runs for a service that was never started, so overrides must cope with a
			// null Context and unset state.
			OnStop();
			_isStarted = false;
		}

		/// <summary>
		/// Called when the service instance is started.
		/// </summary>
		protected virtual void OnStart()
		{
		}

		/// <summary>
		/// Called when the service instance is stopped.
		/// </summary>
		protected virtual void OnStop()
		{
		}
	}
}
