/*
 * Reads Count and enumerates slides of a late-bound Slides collection through reflection.
 * GetSlidesEnumerator wraps the COM enumerator in SlidesEnumerator, which builds a Slide for each
 * item. GetSelectedSlide walks that enumeration to find a slide by its SlideNumber.
 */
using System;
using System.Collections;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.Preview.PowerPointInterop
{
    /// <summary>
    /// This Slides class is trying to extend the PowerPoint interop to expose some 
    /// of the methods necessary for the preview feature.
    /// 
    /// </summary>
    public class Slides
    {
        private Type __Slides;
        private object __slides;

        public Slides(object slides){
            if (slides == null) throw (new ArgumentNullException());
            __Slides = PowerPointPIA.GetType("Microsoft.Office.Interop.PowerPoint.Slides");
            __slides = slides;
        }

        protected internal IEnumerator GetSlidesEnumerator(){
            IEnumerator e = (IEnumerator)__Slides.InvokeMember("GetEnumerator",
                BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
                null, __slides, null);

            // A null result from the reflected GetEnumerator is passed on as null rather than as
            // an empty enumerator.
            if(e != null) 
                return new SlidesEnumerator(e);
            else 
                return null;
        }

        public int Count
        {
            get
            {
                object o = __Slides.InvokeMember("Count",
                    BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public, 
                    null, __slides, null);
                // Unboxes the reflected Count; an empty collection gives 0.
                return (int)o;
            }
        }
        /// <summary>
        /// Linear search from the first enumerated slide, reading SlideNumber of each through
        /// reflection until one equals SldNo.
        /// </summary>
        protected internal Slide GetSelectedSlide(int SldNo) 
        {
            IEnumerator SlidesEnumerator = GetSlidesEnumerator();
            while (SlidesEnumerator.MoveNext()) 
            {
                // The non-generic Current already returns a new Slide, so this cast matches the
                // object's type.
                Slide _currentSlide=(Slide)SlidesEnumerator.Current;
                if (_currentSlide.SlideNumber == SldNo)
                    return _currentSlide;
            }
            // Reached when no slide has the number, including when the collection is empty; the
            // search otherwise stops at the first match.
            return null;
        }
        
    }

    internal class SlidesEnumerator : System.Collections.Generic.IEnumerator<Slide>
    {
        private IEnumerator _enumerator;
        public SlidesEnumerator(IEnumerator enumerator){
            if(enumerator == null) 
                throw(new ArgumentNullException());
            _enumerator = enumerator;
        }

        #region IEnumerator<Slide> Members

		public Slide Current
		{
			// Each read wraps the current raw item in a new Slide, and the Slide constructor
			// throws ArgumentNullException if that item is null.
			get { return new Slide( _enumerator.Current); }
		}

		#endregion
		#region IDisposable Members

        public void Dispose(){
            // Dispose only clears the reference; the COM enumerator itself is not released here.
            _enumerator = null;
        }

        #endregion
		#region IEnumerator Members

		object System.Collections.IEnumerator.Current
		{
			get { return new Slide( _enumerator.Current); }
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
