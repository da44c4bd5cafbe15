/*
 * One-method contract for receiving paragraph units one at a time.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Json.Writer
{
    internal interface IParagraphUnitConsumer
    {
        void Consume(IParagraphUnit paragraphUnit);
    }
}
