using System;
using System.Collections;
using System.Collections.Generic;


namespace Garletor.FileTypeSupport.Filters.Word.Preview.WordInterop
{
	#region HeaderFootersEnumerator Class
	/// <summary>
	/// Adapts an untyped enumerator so that each item is wrapped as a HeaderFooter.
	/// </summary>
	internal class HeaderFootersEnumerator : 
        IEnumerator<HeaderFooter>
	{        
		private IEnumerator _enumerator;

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
		/// Each read of Current builds a new wrapper around the same item.
		/// </summary>
		public HeaderFooter Current
		{
			get
			{
				return new HeaderFooter(_enumerator.Current);
			}
		}

        object IEnumerator.Current
        {
            get
            {
                return new HeaderFooter(_enumerator.Current);
            }
        }

		/// <summary>
		/// Only drops the reference; the inner enumerator is not disposed, and later calls throw
		/// NullReferenceException.
		/// </summary>
		public void Dispose()
		{
            _enumerator = null;
		}

		public bool MoveNext()
		{
			return _enumerator.MoveNext();
		}

		public void Reset()
		{
			_enumerator.Reset();
		}
		#endregion
	}
	#endregion
}
