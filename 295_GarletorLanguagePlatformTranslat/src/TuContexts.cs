using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The distinct text contexts of a translation unit.
	/// </summary>
	[DataContract]
	public class TuContexts : IEnumerable<TuContext>
	{
		[DataMember]
		private List<TuContext> _values = new List<TuContext>();

		public TuContexts()
		{
		}

		public TuContexts(TuContexts other)
		{
			foreach (TuContext c in other)
				Add(new TuContext(c.Context1, c.Context2) { Segment1 = c.Segment1, Segment2 = c.Segment2 });
		}

		public int Length => _values.Count;

		public int Count => _values.Count;

		public IEnumerable<TuContext> Values => _values;

		/// <summary>
		/// Adds the context unless an equal one is there; returns whether it was added.
		/// </summary>
		public bool Add(TuContext context)
		{
			if (context == null || _values.Contains(context))
				return false;
			_values.Add(context);
			return true;
		}

		public bool HasContext(TuContext context)
		{
			return _values.Contains(context);
		}

		public void Clear()
		{
			_values.Clear();
		}

		public IEnumerator<TuContext> GetEnumerator()
		{
			return _values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
