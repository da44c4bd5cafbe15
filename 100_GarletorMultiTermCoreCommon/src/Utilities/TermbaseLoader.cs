using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Exceptions;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Core.Common.Utilities
{
    /// <summary>
    /// Opens the termbases that settings name into a connector. A termbase that can't be opened (a missing file, a
    /// server not signed in to, an engine error) is left out and comes back as the exception that says why.
    /// </summary>
    public static class TermbaseLoader
    {
        /// <summary>
        /// Opens the termbases of a session: server termbases sign in through the connector as they open.
        /// </summary>
        public static List<TermbaseException> LoadTermbases(ITermbaseConnector connector, IEnumerable<TermbaseSettings> settings)
        {
            return LoadTermbases(connector, settings, false, true);
        }

        /// <summary>
        /// Takes out of a server connector the server termbases the server no longer has.
        /// </summary>
        public static void RefreshServerTermbases(ref ITermbaseConnector connector)
        {
            var onServer = new HashSet<string>();
            foreach (ITermbaseInfo termbase in connector.GetServerTermbases())
            {
                onServer.Add(termbase.Id);
            }
            foreach (ITermbaseInfo termbase in connector.TermbasesAsArray)
            {
                if (!termbase.Local && !onServer.Contains(termbase.Id))
                {
                    connector.RemoveTermbase(termbase);
                }
            }
        }

        /// <summary>
        /// Tells the user, in one message, which termbases could not be opened and why.
        /// </summary>
        public static void DisplayTermbaseErrors(IEnumerable<TermbaseException> errors)
        {
            var reasons = new StringBuilder();
            foreach (TermbaseException error in errors)
            {
                reasons.AppendLine();
                reasons.Append(error.Termbase);
                if (error.OriginalException != null)
                {
                    reasons.Append(": ").Append(error.OriginalException.Message);
                }
            }
            GlobalServices.MessageService.ShowError(
                string.Format(ResourceLibrary.GetString("Cannot_Open_Termbases_Message"), reasons));
        }

        public static List<TermbaseException> LoadTermbases(ITermbaseConnector connector, IEnumerable<TermbaseSettings> settings, bool showErrors, bool loginSuccessful)
        {
            var exceptions = new List<TermbaseException>();
            foreach (TermbaseSettings termbaseSettings in settings)
            {
                TermbaseException exception = LoadTermbase(connector, termbaseSettings, loginSuccessful);
                if (exception != null)
                {
                    exceptions.Add(exception);
                    if (showErrors)
                    {
                        GlobalServices.MessageService.ShowError(exception.OriginalException?.Message ?? exception.Termbase);
                    }
                }
            }
            return exceptions;
        }

        private static TermbaseException LoadTermbase(ITermbaseConnector connector, TermbaseSettings settings, bool loginSuccessful)
        {
            if (settings.Local && !File.Exists(settings.Path))
            {
                return new LocalTermbaseNotFoundException(settings.Path, new FileNotFoundException(null, settings.Path));
            }
            if (!settings.Local && !loginSuccessful)
            {
                return new TermbaseServerException(settings.Path, null);
            }

            ITermbaseInfo termbase = TermbaseUtilities.CreateTermbase(settings.Path, connector, settings.Local ? TermbaseType.Local : TermbaseType.Remote);
            if (TermbaseUtilities.CheckForExistingTermbaseOnConnector(connector, termbase) != null)
            {
                return null;
            }
            try
            {
                termbase.Termbase_Raw = ((TermbaseConnector)connector).OpenTermbase(settings.Path);
                termbase.Active = settings.IsOpen;
                connector.AddTermbase(termbase);
                return null;
            }
            catch (Exception ex)
            {
                return settings.Local ? new TermbaseException(settings.Path, ex) : new TermbaseServerException(settings.Path, ex);
            }
        }
    }
}
