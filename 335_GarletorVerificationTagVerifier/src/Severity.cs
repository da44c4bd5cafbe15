/*
 * Pairs an ErrorLevel with the localised text a list shows for it; ToString returns that text, so
 * a list can show the object directly.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.Verification.TagVerifier
{
    /// <summary>
    /// A level a check reports at, as the settings page's severity lists show it.
    /// </summary>
    public class Severity
    {
        public Severity(ErrorLevel level)
        {
            ErrorLevel = level;
            // Only Error, Warning and Information get a text, so any other level leaves
            // VisibleValue null and ToString returns null.
            switch (level)
            {
                case ErrorLevel.Error:
                    VisibleValue = StringResources.Sev_Error;
                    break;
                case ErrorLevel.Warning:
                    VisibleValue = StringResources.Sev_Warning;
                    break;
                case ErrorLevel.Information:
                    VisibleValue = StringResources.Sev_Information;
                    break;
            }
        }

        public ErrorLevel ErrorLevel { get; }

        public string VisibleValue { get; }

        public override string ToString()
        {
            return VisibleValue;
        }
    }
}
