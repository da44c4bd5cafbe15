/*
 * Carries a file path and a flag for a canceled action.
 */
namespace Garletor.TranslationStudio.Common.Interfaces
{
    public class FileOpenerResponse
    {
        public string FilePath { get; set; }
        public bool ActionWasCanceled { get; set; }
    }
}
