/*
 * Reads a character or paragraph formatting value from a shape's master shape. A caller-supplied
 * selector picks the property from the matched entry, and a caller-supplied default is returned
 * when no entry is found.
 */
using System;
using Aspose.Diagram;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser
{
    internal class MasterShapeInheritedFormattingService
    {
        public T GetInheritedCharProperty<T>(Shape currentShape, int characterPropertiesId,
            Func<Aspose.Diagram.Char, T> propertySelector, T defaultValue)
        {
            var shapeMasterShape = currentShape.MasterShape;
            // If the shape has no master, the null-conditional yields null, so the default is
            // returned instead of throwing.
            var masterShapeChar = shapeMasterShape?.Chars.GetChar(characterPropertiesId);
            return masterShapeChar != null
                ? propertySelector(masterShapeChar)
                : defaultValue;
        }

        public T GetInheritedParaProperty<T>(Shape currentShape, int paragraphPropertiesId,
            Func<Para, T> propertySelector, T defaultValue)
        {
            var shapeMasterShape = currentShape.MasterShape;
            // The lookup works the same way for paragraphs: a missing master or entry falls back
            // to defaultValue.
            var masterShapePara = shapeMasterShape?.Paras.GetPara(paragraphPropertiesId);
            return masterShapePara != null
                ? propertySelector(masterShapePara)
                : defaultValue;
        }
    }
}
