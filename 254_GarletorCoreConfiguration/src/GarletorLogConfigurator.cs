namespace Garletor.Core.Configuration
{
   using System;
   using System.IO;
   using System.Xml;
   using System.Configuration;
   using log4net.Appender;
   using log4net.Config;
   using log4net.Layout;
   using log4net.Core;

   public static class GarletorLogConfigurator
   {
      public static void Configure()
      {
         ConfigureLogFile(null);
      }
      public static void Configure(string configFile)
      {
         ConfigureLogFile(configFile);
      }

      public static void Configure(IAppender appender)
      {
         BasicConfigurator.Configure(appender);
      }

      public static void Configure(Stream ConfigStream)
      {
         XmlConfigurator.Configure(ConfigStream);
      }

      /// <summary>
      /// Precedence is an explicit file first, then the "log4net" section of the application
      /// configuration, then a built-in rolling file log.
      /// </summary>
      private static void ConfigureLogFile(string configFile)
      {
         // If the user tries to point to a specific log4net file, then point to it.
         if(configFile != null)
         {
            // A relative path resolves against the process's current directory.
            XmlConfigurator.Configure(new FileInfo(configFile));
            return;
         }

         // Otherwise load the log4net from the user config file itself.
         XmlElement log4netElement = null;
         // The section must be declared with a handler that returns an XmlElement; otherwise the
         // default log below is used.
         log4netElement = ConfigurationManager.GetSection("log4net") as XmlElement;
         if(log4netElement != null)
         {
            XmlConfigurator.Configure();
            return;
         }

         // Otherwise lets just fall back to a sane logging configuration.

         // Pattern to output the date, thread, level, logger and message.
         PatternLayout patternLayout = new PatternLayout("%date{yyyy-MM-dd HH:mm:ss.fff}#%thread#%level#%logger#%message%newline");

         // Rolling file appender which outputs to Garletor.Core.Default.log in the application data folder.
         RollingFileAppender roller = new RollingFileAppender();
         roller.Name = "GarletorDefaultRollingAppender";
         roller.File = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                    @"GARLETOR\Garletor.Core.Default.log");
         // Rolling by size keeps the live file plus 10 backups of 2048KB each, so about 22 MB at
         // most.
         roller.MaximumFileSize = "2048KB";
         roller.MaxSizeRollBackups = 10;
         roller.Layout = patternLayout;
         roller.AppendToFile = true;
         // Debug messages are dropped by this default.
         roller.Threshold = Level.Info;
         roller.RollingStyle = RollingFileAppender.RollingMode.Size;
         // MinimalLock holds the file only while writing, so several processes can share the log
         // at some cost in speed.
         roller.LockingModel = new FileAppender.MinimalLock();
         // This must run after all properties are set and before the appender is registered.
         roller.ActivateOptions();
        
         // Setup simple appender.
         BasicConfigurator.Configure(roller);
      }
   }
}
