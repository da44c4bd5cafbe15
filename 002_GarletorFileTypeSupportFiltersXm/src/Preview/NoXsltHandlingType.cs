/*
 * Two named ways to proceed: apply the node-tree XSLT, or keep the file untransformed.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Preview
{
    internal enum NoXsltHandlingType
    {
        UseNodeTreeXslt,
        KeepFileWithoutTransform
    }
}
