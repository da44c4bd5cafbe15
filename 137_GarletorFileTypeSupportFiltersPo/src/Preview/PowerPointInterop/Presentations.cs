/*
 * Wraps the late-bound Presentations collection and exposes it as a typed enumerator.
 * GetPresentationsEnumerator calls the COM object's GetEnumerator through reflection and hands the
 * raw enumerator to PresentationsEnumerator. That class forwards MoveNext and Reset and wraps each
 * Current item in a new Presentation.
 */
using System;
using System.Collections;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.Preview.PowerPointInterop
{
    internal class Presentations
    {
        private Type __Presentations;
        private object __presentations;

        public Presentations(object presentations)
        {
            if (presentations == null) throw (new ArgumentNullException());
            __Presentations = PowerPointPIA.GetType("Microsoft.Office.Interop.PowerPoint.Presentations");
            __presentations = presentations;
        }

        public IEnumerator GetPresentationsEnumerator(){
            IEnumerator e = (IEnumerator)__Presentations.InvokeMember("GetEnumerator",
                BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
                null, __presentations, null);

            // If the reflected call returns null, callers get null rather than an empty
            // enumerator, so they must check before iterating.
            if(e != null) 
                return new PresentationsEnumerator(e);
            else 
                return null;
        }
    }

    internal class PresentationsEnumerator : System.Collections.Generic.IEnumerator<Presentation>
    {
        private IEnumerator _enumerator;
        public PresentationsEnumerator(IEnumerator enumerator){
            if(enumerator == null) 
                throw(new ArgumentNullException());
            _enumerator = enumerator;
        }

        #region IEnumerator<Presentation> Members

		public Presentation Current
		{
			// Each read of Current builds a fresh Presentation around the same COM item, so two
			// reads at one position give two distinct wrappers.
			get { return new Presentation( _enumerator.Current); }
		}

		#endregion
		#region IDisposable Members

        public void Dispose(){
            // Dispose only clears the reference; after it, MoveNext, Reset or Current would
            // dereference null.
            _enumerator = null;
        }

        #endregion
		#region IEnumerator Members

		object System.Collections.IEnumerator.Current
		{
			get { return new Presentation( _enumerator.Current); }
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
}
