namespace Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WebView
{
    /// <summary>
    /// Class that stores the location of the HTML view scrolling
    /// The location is unitialized (-1, -1) when created until it is set
    /// </summary>
    public class ScrollPosition
    {
        private int _x;
        private int _y;

        public ScrollPosition()
        {
            _x = -1;
            _y = -1;
        }

        public void Set(int x, int y)
        {
            _x = x;
            _y = y;
        }

        /// <summary>
        /// Before any Set, Equals(0, 0) is false, so a first real position never matches the unset
        /// state.
        /// </summary>
        public bool Equals(int x, int y)
        {
            return _x == x && _y == y;
        }
    }
}
