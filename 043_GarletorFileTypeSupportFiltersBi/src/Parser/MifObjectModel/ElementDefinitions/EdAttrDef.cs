/*
 * Holds an attribute name and a type string; both start null.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions
{
    internal class EdAttrDef
    {
        public string EdAttrName { get; set; }

        public string EdAttrType { get; set; }
    }
}
