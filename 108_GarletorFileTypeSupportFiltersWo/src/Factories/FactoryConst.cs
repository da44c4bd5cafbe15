/*
 * Holds a single constant: the file name of the object registry XML.
 */
namespace Garletor.FileTypeSupport.Filters.Word.Factories
{
    class FactoryConst
    {
        public const string OBJECTREGISTRY_FILE_NAME = "ObjectRegistry.xml";
    }
}
