/*
 * A data holder for a text mark: the content range it covers, its layer and the painter that draws
 * it. All three are set by the constructor and can be replaced through virtual properties that
 * subclasses may override.
 */
using System;

namespace Garletor.DesktopEditor.EditorApi.Implementation
{
	public class TextMark : ITextMark
	{
        #region Private members

        ContentRange _Range;
        TextMarkLayer _Layer;
        ITextMarkPainter _Painter;

        #endregion

        #region Constructor

		/// <summary>
		/// No argument is checked; each value is stored exactly as passed.
		/// </summary>
		public TextMark(ContentRange range, TextMarkLayer layer, ITextMarkPainter painter)
		{
			_Range = range;
            _Layer = layer;
		    _Painter = painter;
		}

        #endregion

        #region Public methods

        public virtual ContentRange Range
        {
            get
            {
                return _Range;
            }
            set
            {
                _Range = value;
            }
        }

        public virtual TextMarkLayer Layer
        {
            get
            {
                return _Layer;
            }
            set
            {
                _Layer = value;
            }
        }

        public virtual ITextMarkPainter Painter
        {
            get
            {
                return _Painter;
            }
            set
            {
                _Painter = value;
            }
        }

        #endregion
    }
}
