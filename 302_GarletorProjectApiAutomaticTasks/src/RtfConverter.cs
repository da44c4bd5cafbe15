/*
 * Converts between Word files and RTF by driving Word through late-bound COM reflection rather
 * than a compiled interop reference. Doc2Rtf and Rtf2Doc follow the same steps: start Word with
 * CreateWordApplication, read the Documents collection, Open the input, SaveAs with a format code,
 * Close the document, and then ReleaseWordApplication quits Word in a finally block. The _app
 * field holds the Word instance only between these calls, so each conversion starts and quits its
 * own Word process. A target or source ending in "docx" first requires the Word.Application.12
 * registry key to exist.
 */
using System;
using Microsoft.Win32;
using System.Reflection;

namespace Garletor.ProjectApi.AutomaticTasks
{
    /// <summary>
    /// Converts Word doc and docx prepared for Studio translation to/from RTF 
    /// for effective XConvert stripping/replacement of translatable content.
    /// </summary>
    public class RtfConverter
    {
        #region Constants
        /// <summary>
        /// These strings are bound by name at run time, so they must match Word's object model
        /// member names exactly.
        /// </summary>
        private const string INVOKEMEMBER_DOCUMENTS = "Documents";
        private const string INVOKEMEMBER_OPEN = "Open";
        private const string INVOKEMEMBER_SAVEAS = "SaveAs";
        private const string INVOKEMEMBER_CLOSE = "Close";
        private const string INVOKEMEMBER_QUIT = "Quit";
        private const string WORD_APPLICATION_PROGID = "Word.Application";
        #endregion

        #region Members
        /// <summary>
        /// Late-bound Word Application object; null whenever no Word instance is held.
        /// </summary>
        private object _app;
        #endregion

        #region Public Methods
        ///<summary>
        /// Convert an doc and/or a docx file to rtf.
        ///</summary>
        ///<param name="docFileName">The full path to Word file.</param>
        ///<param name="rtfFileName">The full path to rtf to create.</param>      
        public void Doc2Rtf(string docFileName, string rtfFileName)
        {
            try
            {
                // A case-insensitive suffix test without the dot: "Report.DOCX" gives true, and
                // "a.doc" gives false, which skips the registry check.
                bool isDocX = docFileName.ToLower().EndsWith("docx");
                if (isDocX && !IsWord2007Installed)
                {
                    throw new ApplicationException(StringResources.RtfConvert_Doc2Rtf_Word2007NotInstalled);
                }

                CreateWordApplication();
                object docs = _app.GetType().InvokeMember(
                    INVOKEMEMBER_DOCUMENTS,
                    System.Reflection.BindingFlags.GetProperty,
                    null,
                    _app,
                    new object[] { });
                // Open gets only the path, so Word uses its defaults for all other optional
                // parameters.
                object doc = docs.GetType().InvokeMember(
                    INVOKEMEMBER_OPEN,
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    docs,
                    new object[] { docFileName });
                // The output format comes from the code 6 passed as SaveAs's file-format argument,
                // not from the extension of rtfFileName.
                doc.GetType().InvokeMember(
                    INVOKEMEMBER_SAVEAS,
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    doc,
                    new object[] { rtfFileName, 6 });
                doc.GetType().InvokeMember(
                    INVOKEMEMBER_CLOSE,
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    doc,
                    new object[] { });               
            }
            catch (Exception)
            {
                // Word is quit before the exception propagates, and throw keeps the original stack
                // trace; the finally call that follows then finds _app null and does nothing.
                ReleaseWordApplication();
                throw;
            }
            finally
            {
                ReleaseWordApplication();
            }
        }

        ///<summary>
        /// Convert an rtf file to doc and/or a docx file.
        ///</summary>
        ///<param name="rtfFileName">The full path to the rtf file.</param>
        ///<param name="docFileName">The full path to the Word file to create.</param>     
        public void Rtf2Doc(string rtfFileName, string docFileName)
        {
            try
            {
                bool isDocX = docFileName.ToLower().EndsWith("docx");
                if (isDocX && !IsWord2007Installed)
                {
                    throw new ApplicationException(StringResources.RtfConvert_Rtf2Doc_Word2007NotInstalled);
                }

                // If the docx check above throws, Word was never started and the finally block has
                // nothing to release.
                CreateWordApplication();
                object docs = _app.GetType().InvokeMember(
                    INVOKEMEMBER_DOCUMENTS, 
                    System.Reflection.BindingFlags.GetProperty, 
                    null, 
                    _app, 
                    new object[] { });
                object doc = docs.GetType().InvokeMember(
                    INVOKEMEMBER_OPEN,
                    BindingFlags.InvokeMethod,
                    null,
                    docs,
                    new object[] { rtfFileName });
                // For example, "out.docx" gives 12 and "out.doc" gives 0; any other extension,
                // such as ".rtf", also gets 0.
                int saveFormat = (isDocX) ? 12 : 0; //wdFormatXMLDocument = 12, wdFormatDocument : 0
                doc.GetType().InvokeMember(
                    INVOKEMEMBER_SAVEAS,
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    doc,
                    new object[] { docFileName, saveFormat });
                doc.GetType().InvokeMember(
                    INVOKEMEMBER_CLOSE,
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    doc,
                    new object[] { });               
            }
            finally
            {
                // There is no catch here; this finally alone quits Word on both success and
                // failure.
                ReleaseWordApplication();
            }
        }

        #endregion

        #region Utility Methods
        /// <summary>
        /// Determines if Word 2007 is installed on the machine.
        /// </summary>
        private bool IsWord2007Installed
        {
            get
            {
                //try and find the registry key format of Word 2007
                RegistryKey key = Registry.ClassesRoot.OpenSubKey("Word.Application.12", false);
                // Only the key's existence matters; no value under it is read.
                bool isInstalled = key != null;
                if (key != null)
                {
                    // Closes the registry handle once the presence test is done.
                    key.Close();
                }
                return isInstalled;
            }
        }
        /// <summary>
        /// Creates an instance of Word and gives access to it by calling Application property.
        /// </summary>
        private void CreateWordApplication()
        {
            // A Word instance left in _app is reused instead of starting another.
            if (_app == null)
            {
                Type officeAppType = null;
                try
                {
                    // Without throwOnError this returns null for an unregistered ProgID; the catch
                    // maps any exception to null too, so both cases give the CannotFindMSWord
                    // error.
                    officeAppType = System.Type.GetTypeFromProgID(WORD_APPLICATION_PROGID);
                }
                catch (Exception)
                {
                    officeAppType = null;
                }
                if (officeAppType == null)
                {
                    throw new Exception(StringResources.RtfConverter_CannotFindMSWord);
                }

                try
                {
                    // A failure to create the COM instance is swallowed here and reported by the
                    // check below as CannotInstantiateWord.
                    _app = Activator.CreateInstance(officeAppType);
                }
                catch (Exception)
                {
                    _app = null;
                }
            }

            if (_app == null)
            {
                throw new Exception(StringResources.RtfConverter_CannotInstantiateWord);
            }
        }

        /// <summary>
        /// Releases reference to Word application.
        /// </summary>
        public void ReleaseWordApplication()
        {
            if (_app != null)
            {               
                // Quit(false) tells Word not to save changes to any documents still open.
                _app.GetType().InvokeMember(
                    INVOKEMEMBER_QUIT, 
                    System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public, 
                    null, 
                    _app, 
                    new object[] { false });
                // Clearing the field makes further calls no-ops and lets the next
                // CreateWordApplication start a new Word.
                _app = null;
            }
        }

        #endregion
    }    
}
