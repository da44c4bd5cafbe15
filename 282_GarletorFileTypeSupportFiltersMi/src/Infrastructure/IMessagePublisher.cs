namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
	/// <summary>
	/// This interface defines the IMessagePublisher contract.
	/// <remarks>
	/// All message publishers must implement this interface in order to publish messages.
	/// </remarks>
	/// </summary>
	internal interface IMessagePublisher
	{
		/// <summary>
		/// Publishes a new message.
		/// </summary>
		/// <param name="message">The message to publish.</param>
		void Publish(IMessage message);
	}
}
