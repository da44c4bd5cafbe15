namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure
{
	/// <summary>
	/// This interface defines the IMessagePublisher contract.
	/// <remarks>
	/// All message publishers must implement this interface in order to publish messages.
	/// </remarks>
	/// </summary>
	public interface IMessagePublisher
	{
		/// <summary>
		/// Publishes a new message.
		/// </summary>
		/// <param name="message">The message to publish.</param>
		void Publish(IMessage message);
	}
}
