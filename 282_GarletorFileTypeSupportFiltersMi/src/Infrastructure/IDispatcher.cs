namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure
{
	using System;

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
		/// Removes every registered route; handlers must be registered again before messages are
		/// published.
		/// </summary>
		void ClearRoutes();

		#endregion
	}
}
