/*
 * Represents a drawn shape as a story parent. It is named from the start tag's node name, so its
 * display text, tag content and context all say, for example, Rectangle or Ellipse.
 */
using System.Collections.Generic;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Framework.NativeApi;


namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Complex.StoryParents
{
  public class Shape: StoryParent
  {
      /// <summary>
      /// Keys carry the leading '&lt;' and must match what StringHelper.NodeName returns for the
      /// start tag.
      /// </summary>
      private static readonly IDictionary<string, string> shapeDescriptions = new Dictionary<string, string>()
      {
            { "<crec", "Rectangle" },
            { "<cpgn", "Polygon" },
            { "<covl", "Ellipse" },
            { "<glin", "Line" }
      };

      private IContextInfo contextInfo;
      private readonly string shapeDescription;

      public Shape()
        {
        }

        public Shape(string startTag)
            : base(startTag)
        {
            string storyType = StringHelper.NodeName(startTag);
            // An unknown node gives the generic "Shape", so TagContent becomes <shape
            // type="Shape">.
            if (!shapeDescriptions.TryGetValue(storyType, out shapeDescription))
            {
                shapeDescription = "Shape";
            }
        }

        public override string DisplayText
        {
            get
            {
                // Null for a shape built with the parameterless constructor.
                return shapeDescription;
            }
        }

        public override string TagContent
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, @"<shape type=""{0}"">", shapeDescription);
            }
        }

        public override IContextInfo GetContextInfo(IPropertiesFactory propertiesFactory)
        {
            if (contextInfo == null)
            {
                contextInfo = propertiesFactory.CreateContextInfo("garletor:shape");
                // Gives, for example, "A Polygon"; the description is fixed at the first call and
                // cached.
                contextInfo.Description = "A " + shapeDescription;
                contextInfo.DisplayName = shapeDescription;
                contextInfo.DisplayCode = "SHP";                
            }

            return contextInfo;
        }
  }
}
