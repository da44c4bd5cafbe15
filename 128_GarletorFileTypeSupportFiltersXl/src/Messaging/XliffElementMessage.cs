/*
 * Messages wrapping an XLIFF element: the base type announces that an element is reached, and the
 * subclass marks that its children were traversed. Because the bus matches exact types, the two
 * kinds go to separate consumers.
 */
#region Using Directives

using Localization.Xliff.OM;

#endregion

namespace Garletor.FileTypeSupport.Filters.Xliff2.Messaging
{
	internal class XliffElementMessage<T> : IMessage where T : XliffElement
	{
		private readonly T _xliffElement;

		public T XliffElement => _xliffElement;

		public XliffElementMessage(T xliffElement)
		{
			_xliffElement = xliffElement;
		}
	}

	internal class XliffElementTraversedMessage<T> : XliffElementMessage<T> where T : XliffElement
	{
		public XliffElementTraversedMessage(T element) : base(element)
		{
		}
	}
}
