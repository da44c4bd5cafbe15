using System;
using Garletor.Core.PluginFramework;

namespace Garletor.MultiTerm.Desktop.Platform.Services
{
	/// <summary>
	/// Describes a service.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class )]
	[ExtensionPointInfo( "Services", ExtensionPointBehavior.Static )]
	public sealed class ServiceAttribute : ExtensionAttribute
	{
		/// <summary>
		/// The scope holds the enum's default value unless a constructor or the property sets it.
		/// </summary>
		private ServiceScope _scope;
		private String _viewId;

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceAttribute"/> class.
		/// </summary>
		public ServiceAttribute()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceAttribute"/> class.
		/// </summary>
		/// <param name="scope">The service scope.</param>
		public ServiceAttribute( ServiceScope scope )
		{
			_scope = scope;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceAttribute"/> class.
		/// </summary>
		/// <param name="viewId">The view identifier.</param>
		public ServiceAttribute( String viewId )
		{
			// Passing a view id implies View scope. Setting ViewId through the property does not
			// change Scope, and setting Scope does not clear ViewId.
			_scope = ServiceScope.View;
			_viewId = viewId;
		}

		/// <summary>
		/// Gets/Sets the <see cref="ServiceScope"/> for this service.
		/// </summary>
		public ServiceScope Scope
		{
			get { return _scope; }
			set { _scope = value; }
		}

		/// <summary>
		/// Gets/Sets the ID of the view for which this service is responsible.
		/// </summary>
		public String ViewId
		{
			get { return _viewId; }
			set { _viewId = value; }
		}
	}
}
