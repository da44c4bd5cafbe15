/*
 * Decides whether a tag counts as a quick insert. A fixed set of formatting ids, such as bold,
 * italic and their negating forms, qualify outright, and any other id qualifies when the injected
 * definitions manager can parse it as a quick insert id.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;

namespace Garletor.FileTypeSupport.Filters.Visio.QuickInsert
{
    public class QuickTagService
    {
        private readonly IQuickInsertDefinitionsManager _quickInsertDefinitionsManager;

        public QuickTagService(
            IQuickInsertDefinitionsManager quickInsertDefinitionsManager)
        {
            _quickInsertDefinitionsManager = quickInsertDefinitionsManager;
        }

        public bool IsQuickInsert(IAbstractTagProperties tagProperties)
        {
            var isNonQuickInsert = false;
            // Ids are compared case-sensitively, and a match sets the flag true, which by itself
            // makes the method return true.
            switch (tagProperties.TagId.Id)
            {
                case "Italic":
                case "Bold":
                case "Underline":
                case "Subscript":
                case "Superscript":
                case "SmallCaps":
                case "Documents.Strike":
                case "DoubleUnderline":
                case "Documents.NoBold":
                case "Documents.NoItalic":
                case "Documents.NoUnderlining":
                case "Documents.NoSuperscript":
                case "Documents.NoSubscript":
                case "Documents.NoStrike":
                case "Documents.NoSmallCaps":
                    isNonQuickInsert = true;
                    break;
            }

            // The parse runs even after a switch match; its parsed ids are discarded and only the
            // success result is used.
            var isQuickInsert = _quickInsertDefinitionsManager.TryParseQuickInsertId(tagProperties.TagId.Id, out QuickInsertIds _);

            return isNonQuickInsert || isQuickInsert;
        }
    }
}
