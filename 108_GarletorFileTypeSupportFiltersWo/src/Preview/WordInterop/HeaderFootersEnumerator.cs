/*
 * Adapts a non-generic enumerator of raw header and footer objects into a typed sequence of
 * HeaderFooter wrappers. Each wrapper is created lazily on the first read of Current and cached
 * until the position changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace Garletor.FileTypeSupport.Filters.Word.Preview.WordInterop
{
	#region HeaderFootersEnumerator Class
	internal class HeaderFootersEnumerator : 
        IEnumerator<HeaderFooter>
	{        
		private IEnumerator _enumerator;
		private HeaderFooter _current;

		public HeaderFootersEnumerator(IEnumerator enumerator)
		{
			if (enumerator == null)
			{
				throw new ArgumentNullException();
			}
			_enumerator = enumerator;
		}

		#region IEnumerator Members
		/// <summary>
		/// Current builds one wrapper per item and returns it on every read.
		/// </summary>
		public HeaderFooter Current
		{
			get
			{
				if (_current == null)
				{
					_current = new HeaderFooter(_enumerator.Current);
				}
				return _current;
			}
		}

        object IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

		public void Dispose()
		{
            // Only the reference is dropped; the underlying enumerator is neither disposed nor
            // reset here.
            _enumerator = null;
		}

		public bool MoveNext()
		{
			// Clearing the cached wrapper before advancing makes the next Current read wrap the
			// new item instead of returning the previous one.
			_current = null;
			return _enumerator.MoveNext();
		}

		public void Reset()
		{
			_current = null;
			_enumerator.Reset();
		}
		#endregion
	}
	#endregion
}
