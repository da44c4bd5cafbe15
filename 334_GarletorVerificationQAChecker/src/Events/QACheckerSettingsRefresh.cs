/*
 * An empty internal class with no fields or methods, so it carries no data.
 */
namespace Garletor.Verification.QAChecker.Events
{
    class QACheckerSettingsRefresh
    {
    }
}
