/*
 * Base for page objects that hold stories. It reads the top-left position and the layer from the
 * start tag, and lets the layer be inherited from enclosing story parents. Child story parents are
 * output sorted by position, and each may output further nested story parents.
 */
using System;
using System.Drawing;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Writer;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Complex
{
  public abstract class StoryParent: ComplexObject, IComparable<StoryParent>
  {
      private string layerId;

      public string LayerId
      {
          get 
          {
              // A missing layer falls back to the nearest StoryParent ancestor's layer; it stays
              // null if no such ancestor has one.
              if (layerId == null)
              {
                  StoryParent sp = Parent as StoryParent;
                  if (sp != null)
                  {
                      return sp.LayerId;
                  }
              }
              return layerId; 
          }
          
      }

      public StoryParent()
        {
        }

        public StoryParent(string startTag)
        {
            string igeo = StringHelper.AttributeValue(startTag, "IGeo", false);

            // Without IGeo, Location keeps the default point (0,0).
            if (!string.IsNullOrEmpty(igeo))
                Location = GeometryUtil.GetTopLeftCornerFromIGeo(igeo);

            layerId = StringHelper.AttributeValue(startTag, "pilr", true);

        }

        public Point Location { get; set; }
        
        public virtual void OutputStories(IInxParser parser)
        {
            // OrderBy(x => x) sorts with CompareTo below.
            foreach (var cobj in ComplexObjects.OfType<StoryParent>().ToList().OrderBy(x => x).ToList())
            {
                cobj.OutputStories(parser);
            }
        }

        public int CompareTo(StoryParent other)
        {
            // Objects with negative X sort first; within each group the order is top to bottom,
            // then left to right. For example, (-5,100) comes before (10,0), and (30,0) comes
            // before (10,20).
            if (Location.X < 0 && other.Location.X >= 0)
            {
                return -1;
            }

            if (Location.X >= 0 && other.Location.X < 0)
            {
                return 1;
            }

            if (Location.Y != other.Location.Y)
            {
                return Location.Y.CompareTo(other.Location.Y);
            }

            return Location.X.CompareTo(other.Location.X);
        }
  }
}
