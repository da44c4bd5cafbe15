/*
 * Sets up log4net file logging for the "MainLog" logger and redirects System.Diagnostics trace
 * output into the same file as Debug entries. The constructor does all the setup. It attaches one
 * file appender, sets the level, marks the repository as configured and registers a trace
 * listener. After that, IsEnabled switches logging off by setting the level to Off and back on by
 * restoring the saved level. Log and TrackingLog look up named loggers from LogManager on every
 * access, and ToString reports the current state.
 */
#region Using Directives

using System;
using System.Diagnostics;
using System.IO;
using System.Text;

using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using Garletor.Tools.Common;
using Garletor.Tools.Chainer.Customisation;

#endregion Using Directives

namespace Garletor.Tools.TrackingEnable
{
  internal class LogCoordinator
  {
    /// <summary>
    /// Kept only for Directory and ToString; the log file path itself is fixed once in the
    /// constructor.
    /// </summary>
    readonly PathString logDirPath;
    LogMode MSILogMode;
    /// <summary>
    /// True once the constructor finishes; IsEnabled compares against it, so setting the current
    /// state again does nothing.
    /// </summary>
    bool enableState;
    /// <summary>
    /// Only assigned when logging is disabled, and restored when it is enabled again.
    /// </summary>
    Level savedLevel;

    /// <summary>
    /// Logs the "MainLog" logger at <paramref name="level"/> to the file <paramref name="logFileName"/>.log in
    /// <paramref name="logDirectory"/>, and trace output to it at Debug level.
    /// </summary>
    internal LogCoordinator( PathString logDirectory, PathString logFileName, Level level )
    {
      var name = logFileName.ToString();
      // GetFileName strips any directory or volume part, so a name such as "logs\x" becomes "x",
      // differs from the input and is rejected.
      if ( Path.GetFileName( name ) != name )
      {
        throw new ArgumentException( string.Format( REPORT_NOT_FILE_NAME, name ), "logFileName" );
      }
      this.logDirPath = logDirectory;

      var layout = new PatternLayout( "%date{ISO8601} %-5level %logger: %message%newline" );
      // log4net components apply their settings in ActivateOptions, so it runs after the
      // properties are set and before use.
      layout.ActivateOptions();
      var appender = new FileAppender
      {
        File = ( logDirectory / logFileName ) + ".log",
        AppendToFile = true,
        Layout = layout
      };
      appender.ActivateOptions();
      MainLogger.AddAppender( appender );
      MainLogger.Level = level;
      ( ( Hierarchy )LogManager.GetRepository() ).Configured = true;
      this.enableState = true;

      // Added after the appender exists; from here on every Trace write, including those in
      // IsEnabled, lands in the log file.
      Trace.Listeners.Add( new Log4NetTraceListener( this.Log ) );
    }

    Logger MainLogger
    {
      // Casts the ILog wrapper to the hierarchy Logger so that appenders and the level can be set
      // directly.
      get { return ( Logger )this.Log.Logger; }
    }

    internal bool IsEnabled
    {
      set
      {
        Trace.WriteLine( "In LogCoordinator.IsEnabled" );

        if ( value == this.enableState ) { return; }
        this.enableState = value;
        if ( value )
        {
          // The level is restored before the message so that "Logging enabled." is actually
          // written.
          MainLogger.Level = this.savedLevel;
          this.Log.Info( "Logging enabled." );
        }
        else
        {
          // The level is captured and the message logged before switching to Off, so the disable
          // notice still reaches the file.
          this.savedLevel = MainLogger.Level;
          this.Log.Info( "Logging disabled." );
          MainLogger.Level = Level.Off;
        }

        Trace.WriteLine( "Out LogCoordinator.IsEnabled" );
      }
    }

    internal PathString Directory
    {
      get
      {
        return this.logDirPath;
      }
    }

    internal ILog Log
    {
      get
      {
        // Returns the same named logger on every call; it is the one MainLogger configures.
        return LogManager.GetLogger( "MainLog" );
      }
    }

    internal ILog TrackingLog
    {
      get
      {
        // A separate logger; this class attaches no appender or level to it.
        return LogManager.GetLogger( "PackageTrackingLog" );
      }
    }

    internal LogMode MSIOptions
    {
      get { return this.MSILogMode; }
      set { this.MSILogMode = value; }
    }

    public override string ToString()
    {
      StringBuilder result = new StringBuilder();
      result.AppendLine( this.GetType().FullName + ":" );
      result.AppendLine( "Current level: " + MainLogger.Level );
      result.AppendLine( "Enabled ? " + ( this.enableState ? "yes" : "no" ) );
      result.AppendLine( "Previous level (if disabled): " + this.savedLevel );
      result.AppendLine( "Logs Directory: " + this.logDirPath );
      result.AppendLine( "MSI logging mode: " + this.MSILogMode );
      // Trim drops the newline left by the final AppendLine.
      return result.ToString().Trim();
    }

    #region Message Constants

    const string LOG_OUTPUT_HEADER = "--- Output of {0} ---";
    const string LOG_ERROR_HEADER = "--- Error output of {0} ---";

    const string REPORT_NOT_FILE_NAME = "Logger file name '{0}' should not contain a volume or any directories.";
    const string REPORT_CANT_SAVE_COMMAND_LOG = "Was unable to save the output of the command '{0}'. The error was: {1}";

    const string COMMAND_SUCCEEDED = "Command succeeded.";
    const string COMMAND_CANCELLED = "Command was cancelled.";
    const string COMMAND_SKIPPED = "Command skipped.";
    const string COMMAND_FAILED = "Command failed.";

    #endregion Message Constants

    #region New style

    /***** MSI LogMode bit-mask types *****/
    [Flags]
    public enum LogMode : uint
    {
      /// <summary>
      /// Each member is a single bit combined with |. Bit 5 has no member, and AllMessages is only
      /// Verbose plus ExtraDebug: 4096 | 8192 = 12288.
      /// </summary>
      None = 0,
      FatalExit = 1 << 0,
      Error = 1 << 1,
      Warning = 1 << 2,
      User = 1 << 3,
      Info = 1 << 4,
      ResolveSource = 1 << 6,
      OutOfDiskSpace = 1 << 7,
      ActionStart = 1 << 8,
      ActionData = 1 << 9,
      PropertyDump = 1 << 10,
      CommonData = 1 << 11,
      Verbose = 1 << 12,
      ExtraDebug = 1 << 13,
      LogOnlyOnError = 1 << 14,
      AllMessages = Verbose | ExtraDebug
    }

    /// <summary>
    /// Turns each trace write into one Debug entry on the logger passed in.
    /// </summary>
    private class Log4NetTraceListener : TraceListener
    {
      private readonly ILog traceLog;

      public Log4NetTraceListener( ILog log )
      {
        if ( log == null )
        {
          throw new ArgumentNullException( "log" );
        }
        this.traceLog = log;
        return;
      }

      public override bool IsThreadSafe
      {
        get
        {
          // Reporting true lets Trace call this listener without taking a lock on it.
          return true;
        }
      }

      public override void WriteLine( string message )
      {
        if ( message == null )
        {
          throw new ArgumentNullException( "message" );
        }
        // The newline added here is stripped again by Write, so WriteLine and Write both give a
        // single entry with no trailing break.
        this.Write( message + Environment.NewLine );
        return;
      }

      public override void Write( string message )
      {
        if ( message == null )
        {
          throw new ArgumentNullException( "message" );
        }
        // Only one trailing newline is removed, so "a\r\n\r\n" is logged as "a\r\n".
        if ( message.EndsWith( Environment.NewLine ) )
        {
          message = message.Remove( message.Length - Environment.NewLine.Length );
        }

        this.traceLog.Debug( message );
        return;
      }
    }

    #endregion New style
  }
}
