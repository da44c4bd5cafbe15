/*
 * Keeps a translation unit's id contexts as a list of distinct, non-empty strings in the order
 * they were added. Add is the only way in after construction, and it turns away null, empty and
 * repeated ids, so Length and enumeration count each id once.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The ids of the document units a translation unit was saved from (its id contexts).
	/// </summary>
	[DataContract]
	public class TuIdContexts : IEnumerable<string>
	{
		[DataMember]
		private List<string> _values = new List<string>();

		public TuIdContexts()
		{
		}

		public TuIdContexts(TuIdContexts other)
		{
			_values.AddRange(other._values);
		}

		public int Length => _values.Count;

		public IEnumerable<string> Values => _values;

		public bool Add(string idContext)
		{
			// Contains compares case-sensitively, so "A1" and "a1" are both kept; each check walks
			// the whole list.
			if (string.IsNullOrEmpty(idContext) || _values.Contains(idContext))
				return false;
			_values.Add(idContext);
			return true;
		}

		public bool HasContext(string idContext)
		{
			return _values.Contains(idContext);
		}

		public IEnumerator<string> GetEnumerator()
		{
			return _values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
