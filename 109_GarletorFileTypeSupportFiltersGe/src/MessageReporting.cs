using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.GenericDelimited.Resources;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited
{
  /// <summary>
  /// Every message goes out under the filter's display name, and no location is attached (the final
  /// argument is always null).
  /// </summary>
  internal static class MessageReporting
  {
    /// <summary>
    /// Reports an error
    /// </summary>
    /// <param name="reporter">The reporter interface</param>
    /// <param name="message">The message to report</param>
    public static void ReportError(object source, INativeTextLocationMessageReporter reporter, string message)
    {
      reporter.ReportMessage(source, StringResources.GdfFilterName, ErrorLevel.Error, message, null);
    }

    /// <summary>
    /// Reports an error
    /// </summary>
    /// <param name="reporter">The reporter interface</param>
    /// <param name="message">The message to report</param>
    public static void ReportError(object source, IBilingualContentMessageReporter reporter, string message)
    {
      reporter.ReportMessage(source, StringResources.GdfFilterName, ErrorLevel.Error, message, null);
    }

    /// <summary>
    /// Reports a warning
    /// </summary>
    /// <param name="reporter">The reporter interface</param>
    /// <param name="message">The message to report</param>
    public static void ReportWarning(object source, INativeTextLocationMessageReporter reporter, string message)
    {
      // Only the native-text reporter has a warning overload; bilingual content can report errors
      // only.
      reporter.ReportMessage(source, StringResources.GdfFilterName, ErrorLevel.Warning, message, null);
    }
  }
}
