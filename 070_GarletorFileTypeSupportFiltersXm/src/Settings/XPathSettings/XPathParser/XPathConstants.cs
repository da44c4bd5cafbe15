/*
 * Three distinct marker strings, named for a function parenthesis, a function start and a function
 * end in XPath parsing.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.Settings.XPathSettings.XPathParser
{
    public static class XPathConstants
    {
        public const string FunctionParenthesis = "##F~U|N;C_T!IO?N##";
        public const string FunctionStart = "##F~U|N;C_S+S@$A%R^T?N##";
        public const string FunctionEnd = "##F~U|N;C_S+E@N#D?N##";
    }
}
