/*
 * Swaps every & and ; in a string for fixed marker strings and back again, so &amp; becomes the
 * opening marker, then amp, then the closing marker.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.Entities
{
    public class EntityMarkerConversionService : IEntityMarkerConversionService
    {
        public string ForwardEntityMarkersConversion(string inputText)
        {
            return inputText.Replace("&", "[[SDLfbe39420-dba3-4bbd-9781-c6ae1d5cdfba[").Replace(";", "]GARLETOR7bc4aa25-ebcd-44f1-b6eb-20353d5daad2]]");
        }

        public string BackwardEntityMarkersConversion(string inputText)
        {
            return inputText.Replace("[[SDLfbe39420-dba3-4bbd-9781-c6ae1d5cdfba[", "&").Replace("]GARLETOR7bc4aa25-ebcd-44f1-b6eb-20353d5daad2]]", ";");
        }
    }
}
