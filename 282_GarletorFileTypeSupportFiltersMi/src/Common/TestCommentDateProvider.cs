/*
 * Implements the comment date provider by ignoring the comment it is given and always returning
 * one fixed timestamp string.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common
{
    internal class TestCommentDateProvider : ICommentDateProvider
    {
        public string GetCommentDate(IComment comment)
        {
            return "2012-11-22T14:33:33Z";
        }
    }
}
