using System;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
  /// <summary>
  /// This exception should be thrown when an attempt to log on to the translation memory
  /// service has been cancelled.
  /// </summary>
  public class LogOnCancelledException : ApplicationException
  {
    /// <summary>
    /// Creates a new instance of the <see cref="LogOnCancelledException"/> class.
    /// </summary>
    public LogOnCancelledException() : base() { }
  }
}
