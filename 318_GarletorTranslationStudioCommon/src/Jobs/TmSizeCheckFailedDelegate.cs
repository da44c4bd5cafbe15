/*
 * Declares a parameterless void callback type for a failed TM size check.
 */
namespace Garletor.TranslationStudio.Common.Jobs
{
    public delegate void TmSizeCheckFailedDelegate();
}
