/*
 * Pairs an event name with a method name; both are public fields that stay null until set.
 */
namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.IlSpyBamlDecompiler
{
    internal sealed class EventRegistration
    {
        public string EventName;
        public string MethodName;

        public EventRegistration()
        {
        }
    }
}
