/*
 * Runs the MultiTerm termbase definition wizard through COM and keeps its result. Show returns
 * false when the wizard yields an empty definition. Otherwise it stores the name and description
 * and writes the definition text to a new .xdt file in the temp folder. The three properties are
 * set only after Show returns true. TermbaseCreator reads them and then calls Cleanup, which
 * deletes that file.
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
    internal class TermbaseDefinitionWizard
    {
        static readonly ILog _log = GenericLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        readonly Guid _termbaseDefinitionCLSID = new Guid("5422596E-3D67-4ECA-B877-D050F2F08E5B");

        public string TermbaseName { get; private set; }

        public string TermbaseDescription { get; private set; }

        public string DefinitionPath { get; private set; }

        public bool Show()
        {
            Garletor.MultiTerm.TermBaseDefinition.Interop.MtTermBaseDefinition definitionWizard = null;
            try
            {
                _log.Info(string.Format("Instantiating termbase definition COM object {0}.", _termbaseDefinitionCLSID));
                definitionWizard = (Garletor.MultiTerm.TermBaseDefinition.Interop.MtTermBaseDefinition)Activator.CreateInstance(Marshal.GetTypeFromCLSID(_termbaseDefinitionCLSID));
                definitionWizard.ShowWizard();

                var definition = definitionWizard.GetObject();
                // An empty definition makes Show return false before any property is set.
                if (definition == "")
                    return false;

                TermbaseDescription = definitionWizard.GetDescription();
                TermbaseName = definitionWizard.GetDefinitionName();

                var filePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                // The definition file's path is a random temp file name with .xdt added.
                DefinitionPath = filePath + ".xdt";
                File.Delete(filePath);

                using (var stream = new StreamWriter(DefinitionPath))
                {
                    stream.Write(definition);
                    stream.Close();
                }
                _log.Info("Written termbase definition to " + DefinitionPath + ".");

                return true;
            }
            finally
            {
                if (definitionWizard != null)
                {
                    // Runs from the finally block, so the wizard object is released on both return
                    // paths and on exceptions.
                    int numRefs = Marshal.FinalReleaseComObject(definitionWizard);
                    _log.Info(string.Format(CultureInfo.InvariantCulture, "Releasing termbase definition COM object {0}, {1}.", _termbaseDefinitionCLSID, numRefs == 0 ? "succeeded" : "failed"));
                }
            }
        }

        public void Cleanup()
        {
            // File.Exists returns false for a null path, so calling Cleanup before a successful
            // Show does nothing.
            if (File.Exists(DefinitionPath))
                File.Delete(DefinitionPath);
        }
    }
}
