/*
 * Supplies a date string for a given framework comment; the format is left to implementers.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common
{
    internal interface ICommentDateProvider
    {
        string GetCommentDate(IComment comment);
    }
}
