/*
 * Holds the fixed description of one folding filter: its id, display name, implementing type and
 * two flags. All five values are taken in the constructor and are readable only through
 * properties, so an instance never changes after creation.
 */
using System;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters
{
	internal class FoldingFilterInfo : IFoldingFilterInfo
	{
		private readonly string _name;
		private readonly bool _visibleSegmentsOnly;
		private readonly Type _type;
		private readonly string _id;

	    private readonly bool _isHeader;

		public FoldingFilterInfo(string id, string name, Type type, bool visibleSegmentsOnly, bool isHeader)
		{
			_id = id;
			_name = name;
			_type = type;
			_visibleSegmentsOnly = visibleSegmentsOnly;
			_isHeader = isHeader;
		}

		public string Id { get { return _id; } }

		public string Name { get { return _name; } }

		public bool VisibleSegmentsOnly { get { return _visibleSegmentsOnly; } }

		public Type Type { get { return _type; } }

		public bool IsHeader { get { return _isHeader; } }
	}
}
