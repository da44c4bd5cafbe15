/*
 * Contract for a parser feature handler: it inspects an IcmlParts item, reports NeedDelay, and
 * moves tags given an ended flag.
 */
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser.FeatureHandlers
{
    interface IParserFeatureHandler
    {
        bool NeedDelay { get; }

        void CheckState(IcmlParts item);
        void MoveTags(bool isEnded);
    }
}
