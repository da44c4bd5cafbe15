namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
	using System;
	using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

	/// <summary>
	/// This interface defines the IDispatcher contract.
	/// <remarks>
	/// This is a dispatcher where handlers that do actual work register themselves.
	/// </remarks>
	/// </summary>
	internal interface IDispatcher : IMessagePublisher
	{
		#region interface methods

		/// <summary>
		/// Registers a new handler with this dispatcher.
		/// </summary>
		/// <param name="handler">The action that handles the message.</param>
		/// <typeparam name="T">The message type. The message type is an entity containing the working data.</typeparam>
		void RegisterRoute<T>(Action<T> handler) where T : IMessage;
		/// <summary>
		/// Registers a route for messages of type T; it handles those it says it can handle.
		/// </summary>
		void RegisterRoute<T>(IRoute<T> route) where T : IMessage;
		/// <summary>
		/// Removes every registered route; handlers must be registered again before messages are
		/// published.
		/// </summary>
		void ClearRoutes();

		#endregion
	}
}
