using System.Collections.Concurrent;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Common
{
	/// <summary>
	/// Classes to use with a producer / consumer type of scenario. The Part in Producer/consumer part
	/// is abstract hence the naming
	/// </summary>
	/// <typeparam name="T"></typeparam>
	internal interface IConsumer<in T>
	{
		/// <summary>
		/// Lets a dispatcher check whether this consumer handles a message before handing it over.
		/// </summary>
		bool CanConsume(T message);
		bool Consume(T message);
	}
}
