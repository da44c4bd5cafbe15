/*
 * Contract for a writer feature handler: Check tests a list of WriterPart items, MoveTags
 * rearranges tags in that list, and NeedDelay is reported alongside.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Icml.Writer.FeatureHandlers
{
    interface IWriterFeatureHandler
    {
        bool NeedDelay { get; }

        bool Check(List<WriterPart> list);
        void MoveTags(List<WriterPart> list);
    }
}
