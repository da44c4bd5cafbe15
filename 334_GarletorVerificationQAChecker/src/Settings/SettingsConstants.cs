/*
 * Declares one public string constant shared as a settings group identifier.
 */
namespace Garletor.Verification.QAChecker.Settings
{
    public class SettingsConstants
    {
        /// <summary>
        /// Const values are copied into callers, so changing this requires recompiling them.
        /// </summary>
        public const string QASettingsGroupId = "QAVerificationSettings";
    }
}
