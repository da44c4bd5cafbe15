using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xliff2.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer
{
	/// <summary>
	/// Gives elements the writer makes for new content ids that follow the highest custom id the
	/// parser found in the unit, per kind of element.
	/// </summary>
	internal class CustomIdWriterContext : ICustomIdWriterContext
	{
		private static readonly string[] CustomElements = { "LastCustomMarkedSpanIndex", "LastCustomMarkedSpanCommentIndex" };

		private readonly Dictionary<string, int> _lastIndexes = new Dictionary<string, int>();

		public void InitializeCustomIndexes(IParagraphUnit paragraphUnit)
		{
			_lastIndexes.Clear();
			foreach (var element in CustomElements)
			{
				int.TryParse(paragraphUnit.GetDefaultContextMetadata(element), out var lastIndex);
				_lastIndexes[element] = lastIndex;
			}
		}

		public int GetNextIndexForCustomElement(string element)
		{
			_lastIndexes.TryGetValue(element, out var lastIndex);
			_lastIndexes[element] = lastIndex + 1;
			return lastIndex + 1;
		}
	}
}
