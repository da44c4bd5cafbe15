/*
 * Message wrapping a single bilingual markup item of type T for the message bus. The item is set
 * once in the constructor and can only be read afterwards.
 */
#region Using directives

using Garletor.FileTypeSupport.Framework.BilingualApi;

#endregion

namespace Garletor.FileTypeSupport.Filters.Xliff2.Messaging
{
	internal class AbstractMarkupDataMessage<T> : IMessage where T : IAbstractMarkupData
	{
		private readonly T _element;

		#region Properties

		public T Element => _element;

		#endregion

		#region Constructors

		public AbstractMarkupDataMessage(T element)
		{
			_element = element;
		}
		#endregion
	}
}
