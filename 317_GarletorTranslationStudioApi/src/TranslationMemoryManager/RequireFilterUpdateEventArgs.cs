/*
 * Filter event arguments with settable HasError and ErrorMessage, which handlers can fill in for
 * the raising code to read.
 */
namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
    public class RequireFilterUpdateEventArgs : NamedFilterEventArgs
    {
        public RequireFilterUpdateEventArgs(INamedTmFilter filter) : base(filter)
        {
        }

        public bool HasError { get; set; }
        public string ErrorMessage { get; set; }
    }
}
