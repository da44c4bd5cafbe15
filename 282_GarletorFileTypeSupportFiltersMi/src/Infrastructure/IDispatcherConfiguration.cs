namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure
{
	/// <summary>
	/// Defines the behaviours for configuring a message dispatcher.
	/// </summary>
	internal interface IDispatcherConfiguration
	{
        /// <summary>
        /// Configures a dispatcher for usage.
        /// </summary>
        /// <param name="dispatcher">The dispatcher to be configured.</param>
		void Configure(IDispatcher dispatcher);
	}
}
