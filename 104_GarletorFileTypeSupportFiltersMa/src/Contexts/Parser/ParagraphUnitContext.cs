using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser
{
	/// <summary>
	/// The paragraph unit being built and the container its content goes into: its source, or a tag pair (or another
	/// paragraph) opened inside it. Containers are opened and exited in nesting order.
	/// </summary>
	internal class ParagraphUnitContext
	{
		private readonly Stack<IAbstractMarkupDataContainer> _containers = new Stack<IAbstractMarkupDataContainer>();
		private IParagraphUnit _paragraphUnit;

		/// <summary>
		/// Setting a paragraph unit makes its source the current container.
		/// </summary>
		public IParagraphUnit ParagraphUnit
		{
			get => _paragraphUnit;
			set
			{
				_paragraphUnit = value;
				_containers.Clear();
				if (value != null)
				{
					_containers.Push(value.Source);
				}
			}
		}

		public void AddToCurrentContainer(IAbstractMarkupData item)
		{
			_containers.Peek().Add(item);
		}

		/// <summary>
		/// Adds the item (a tag pair) to the current container and makes it the current container.
		/// </summary>
		public void AddAndSetAsCurrentContainer<T>(T item) where T : IAbstractMarkupData, IAbstractMarkupDataContainer
		{
			AddToCurrentContainer(item);
			_containers.Push(item);
		}

		/// <summary>
		/// Makes a container that is not part of the current one (such as the source of a sub-paragraph unit) the
		/// current container until it is exited.
		/// </summary>
		public void SetAsCurrentContainer(IAbstractMarkupDataContainer container)
		{
			_containers.Push(container);
		}

		public void ExitCurrentContainer()
		{
			_containers.Pop();
		}

		/// <summary>
		/// Forgets the paragraph unit and its containers once it has been output.
		/// </summary>
		public void CleanContainers()
		{
			_containers.Clear();
			_paragraphUnit = null;
		}
	}
}
