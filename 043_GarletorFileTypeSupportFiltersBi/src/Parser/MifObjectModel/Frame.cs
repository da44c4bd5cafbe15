/*
 * Frame models an anchored frame that nests other graphic objects and carries tagged attributes.
 * Each attribute's text accumulates in a StringBuilder alongside its start location.
 * GraphicObjectExtensions gives any graphic object a position: SetTopAndLeftOffset parses a
 * position string written in the document's unit. CompareTo orders objects top to bottom and then
 * left to right.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel
{
    internal class Frame : IGraphicObject, IMessage
    {
        public string Id { get; set; }
        public List<IGraphicObject> GraphicObjects { get; }
        public double TopOffset { get; set; }
        public double LeftOffset { get; set; }
        public List<ObjectAttribute> ObjectAttributes { get; }

        public Frame()
        {
            GraphicObjects = new List<IGraphicObject>();
            ObjectAttributes = new List<ObjectAttribute>();
        }

        /// <summary>
        /// Value is a StringBuilder, so an attribute's text can be appended in several parts, and
        /// StartsAt marks where the text began.
        /// </summary>
        public class ObjectAttribute : IMessage
        {
            public string Tag { get; set; }
            public StringBuilder Value { get; }
            public EntityLocation StartsAt { get; set; }

            public ObjectAttribute()
            {
                Value = new StringBuilder();
            }
        }
    }

    internal static class GraphicObjectExtensions
    {
        public static void SetTopAndLeftOffset(this IGraphicObject graphicObject, string objectPosition, string unitName)
        {
            // An unknown unit name returns early and leaves both offsets unchanged.
            if (!MifConstants.UnitAttributes.UnitNameToSuffixMapping.TryGetValue(unitName, out string unitSuffix))
            {
                return;
            }

            // After every unit suffix is removed, the first two space-separated numbers are read
            // as left and then top, so "1.5 2.0 3 4" gives LeftOffset 1.5 and TopOffset 2.0.
            var allPageObjectValues = objectPosition.Replace(unitSuffix, "");
            var positionArray = allPageObjectValues.Split(' ');

            if (positionArray.Length < 2)
            {
                return;
            }

            // A token that fails to parse leaves that offset at its previous value.
            if (double.TryParse(positionArray[0], NumberStyles.Any, CultureInfo.InvariantCulture, out double leftOffset))
            {
                graphicObject.LeftOffset = leftOffset;
            }

            if (double.TryParse(positionArray[1], NumberStyles.Any, CultureInfo.InvariantCulture, out double topOffset))
            {
                graphicObject.TopOffset = topOffset;
            }
        }

        public static int CompareTo(this IGraphicObject a, IGraphicObject b)
        {
            // Tops within 0.01 count as the same row, so 1.004 and 1.0 fall through to the
            // left-offset comparison.
            if (!AreConsideredEqual(a.TopOffset, b.TopOffset))
            {
                return a.TopOffset.CompareTo(b.TopOffset);
            }

            return a.LeftOffset.CompareTo(b.LeftOffset);
        }

        private static bool AreConsideredEqual(double a, double b)
        {
            return Math.Abs(a - b) < 0.01;
        }
    }
}
