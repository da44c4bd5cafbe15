/*
 * Tracks, per XLIFF element key, the highest custom id seen while parsing custom ids, and lists
 * the keys that support a custom index.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser
{
	/// <summary>
	/// Encapsulates any objects / methods which should be shared between the consumers
	/// used during the Custom Id parsing process
	/// </summary>
	internal class CustomIdParserContext : ICustomIdParserContext
	{
		private readonly IDictionary<string, int> _lastCustomIdForXliffElement;
		public IEnumerable<string> ElementsWhichSupportCustomIndex { get; private set; }

		public CustomIdParserContext()
		{
			_lastCustomIdForXliffElement = new Dictionary<string, int>();
			ElementsWhichSupportCustomIndex = new List<string>
			{
				"LastCustomMarkedSpanIndex",
				"LastCustomMarkedSpanCommentIndex"
			};
		}

		/// <summary>
		/// Keys never stored report 0.
		/// </summary>
		public int GetLastCustomIdForXliffElement(string xliffElementType)
		{
			if(!_lastCustomIdForXliffElement.ContainsKey(xliffElementType))
			{
				return 0;
			}
			return _lastCustomIdForXliffElement[xliffElementType];
		}

		public void UpdateLastCustomIdForXliffElement(string xliffElementType, int value)
		{
			// The stored value only ever rises: with 5 stored, an update of 3 keeps 5 and an
			// update of 7 stores 7. For a key not yet stored, values of 0 or below are never
			// written, since they are not above the default 0.
			if(GetLastCustomIdForXliffElement(xliffElementType) < value)
			{
				SetLastCustomIdForXliffElement(xliffElementType, value);
			}
		}

		private void SetLastCustomIdForXliffElement(string xliffElementType, int value)
		{
			// Overwrites an existing entry and adds a new one otherwise, so Add never meets a
			// duplicate key.
			if(_lastCustomIdForXliffElement.ContainsKey(xliffElementType))
			{
				_lastCustomIdForXliffElement[xliffElementType] = value;
				return;
			}
			_lastCustomIdForXliffElement.Add(xliffElementType, value);
		}
	}
}
