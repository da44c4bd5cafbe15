/*
 * Contract for turning a native-API comment into its date string.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common
{
    using Framework.NativeApi;

    internal interface ICommentDateProvider
    {
        string GetCommentDate(IComment comment);
    }
}
