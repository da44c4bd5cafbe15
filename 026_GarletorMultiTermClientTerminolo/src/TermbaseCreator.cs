/*
 * Creates a new local MultiTerm termbase file. The public method shows the definition wizard and,
 * if the wizard reports success, starts the MultiTerm application through COM. It then connects to
 * the local repository and creates the termbase from the wizard's temporary definition file. The
 * file goes into the default termbases folder under a name made unique with a numeric suffix. The
 * caller gets the new file's path, or null when the wizard returns false.
 */
using log4net;
using Garletor.MultiTerm.Core.Logging;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Globalization;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    internal class TermbaseCreator
    {
        static readonly ILog _log = GenericLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Class id used to look up the registered COM type that is instantiated as the MultiTerm
        /// application.
        /// </summary>
        readonly Guid _multiTermApplicationCLSID = new Guid("7D28407C-C491-4F46-ACFA-4589BBA4E490");

        public string CreateTermbase()
        {
            var wizard = new TermbaseDefinitionWizard();
            if (!wizard.Show())
                return null;

            return CreateTermbase(wizard);
        }

        string CreateTermbase(TermbaseDefinitionWizard xdtWizard)
        {
            Garletor.MultiTerm.TMO.Interop.Application multiTermApplication = null;
            try
            {
                _log.Info(string.Format("Instantiating MultiTerm application COM object {0}.", _multiTermApplicationCLSID));
                multiTermApplication = (Garletor.MultiTerm.TMO.Interop.Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(_multiTermApplicationCLSID));
                multiTermApplication.LocalRepository.Connect(string.Empty, string.Empty);

                string termbasePath = GetTermbasePath(xdtWizard.TermbaseName);

                _log.Info("Creating termbase " + termbasePath + ".");

                
                Garletor.MultiTerm.TMO.Interop.Termbase result = multiTermApplication.LocalRepository.Termbases.New(xdtWizard.TermbaseName,
                                                          xdtWizard.TermbaseDescription,
                                                          xdtWizard.DefinitionPath,
                                                          termbasePath);
                // The termbase is closed right after creation. The temporary definition file is
                // deleted next, because only New needs it.
                result.Close();
                xdtWizard.Cleanup();

                _log.Info("Disconnecting from MultiTerm.");
                multiTermApplication.LocalRepository.Disconnect();
                return termbasePath;

            }
            finally
            {
                // The COM object is released in the finally block whenever it was created, so an
                // exception in the try block still frees it.
                if (multiTermApplication != null)
                {
                    // FinalReleaseComObject sets the wrapper's reference count to zero, so a
                    // return value of 0 is logged as success.
                    int numRefs = Marshal.FinalReleaseComObject(multiTermApplication);
                    _log.Info(string.Format(CultureInfo.InvariantCulture, "Releasing MultiTerm application COM object {0}, {1}.", _multiTermApplicationCLSID, numRefs == 0 ? "succeeded" : "failed"));
                }
            }
        }

        static string GetTermbasePath(string termbaseName)
        {
            string termbaseFolder = CommonPaths.DefaultTermbasesLocation;
            if (!Directory.Exists(termbaseFolder))
                Directory.CreateDirectory(termbaseFolder);

            return EnsureUniqueName(termbaseName, termbaseFolder);
        }

        static string EnsureUniqueName(string termbaseName, string termbaseFolder)
        {
            // The counter is appended to the original name each time, not to the last candidate.
            // For example, with Glossary.sdltb and Glossary1.sdltb present, the loop tries
            // Glossary1 and then Glossary2, and returns the Glossary2.sdltb path.
            string termbasePath = Path.Combine(termbaseFolder, termbaseName + ".sdltb");
            int count = 0;
            string newTbName;
            while (File.Exists(termbasePath))
            {
                count++;
                newTbName = termbaseName + count;
                termbasePath = Path.Combine(termbaseFolder, newTbName + ".sdltb");
            }
            return termbasePath;
        }
    }
}
