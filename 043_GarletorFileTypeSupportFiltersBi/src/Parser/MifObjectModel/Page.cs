/*
 * A page with its type and tag and the graphic objects placed on it; the list of graphic objects
 * starts empty.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel
{
    internal class Page
    {
        public Page()
        {
            GraphicObjects = new List<IGraphicObject>();
        }

        public string PageType { get; set; }
        public string PageTag { get; set; }

        public List<IGraphicObject> GraphicObjects { get; }
    }
}
