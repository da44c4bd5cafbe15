/*
 * Opens translation memories through several COM task interfaces, retrying on transient connection
 * errors and on stale local passwords, and temporarily closes the same file-based memory if a
 * running workbench instance holds it open. The public overloads all funnel into
 * OpenTranslationMemoryImpl or OpenFileBasedTranslationMemoryImpl. Each one fills in a cached
 * password when none is given, then builds an OpenTranslationMemoryState before any open attempt
 * so the workbench releases the file first. It then loops on CallOpenTranslationMemory, and the
 * exception handlers either return, which means try again, or throw. Calling Restore on the
 * returned state reopens whatever the workbench had open.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using Drarovex.Interop.TMFileServices;
using Drarovex.Interop.TMAccess;

namespace Garletor.ProjectApi.Helpers
{
    public class TranslationMemoryHelper
    {
        /// <summary>
        /// Retry budget shared by every handler below: a counter tested as retryCount++ &lt; 2
        /// allows two retries, so at most three attempts are made in total.
        /// </summary>
        public const int MAX_TM_OPEN_RETRIES = 2;

        public static OpenTranslationMemoryState OpenTranslationMemory(IApplication app, Drarovex.Interop.TMFileServices.ITask tmTask, IPhysicalTranslationMemory physicalTranslationMemory, string userId, Drarovex.Interop.TMFileServices.tmaTmAccessMode accessMode, string tmPassword, int targetLcid)
        {
            return OpenTranslationMemoryImpl(app, tmTask, physicalTranslationMemory, userId, accessMode, tmPassword, targetLcid);
        }

        public static OpenTranslationMemoryState OpenTranslationMemory(IApplication app, Drarovex.Interop.TMAccess.ITmMaintenanceTask tmTask, IPhysicalTranslationMemory physicalTranslationMemory, string userId, Drarovex.Interop.TMAccess.tmaTmAccessMode accessMode, string tmPassword, int targetLcid)
        {
            return OpenTranslationMemoryImpl(app, tmTask, physicalTranslationMemory, userId, accessMode, tmPassword, targetLcid);
        }

        public static OpenTranslationMemoryState OpenTranslationMemory(IApplication app, Drarovex.Interop.TMAccess.IImportTask tmTask, IPhysicalTranslationMemory physicalTranslationMemory, string userId, Drarovex.Interop.TMAccess.tmaTmAccessMode accessMode, string tmPassword, int targetLcid)
        {
            return OpenTranslationMemoryImpl(app, tmTask, physicalTranslationMemory, userId, accessMode, tmPassword, targetLcid);
        }

        public static OpenTranslationMemoryState OpenFileBasedTranslationMemory(IApplication app, Drarovex.Interop.TMAccess.IImportTask tmTask, string tmwFilePath, string userId, Drarovex.Interop.TMAccess.tmaTmAccessMode accessMode, string tmPassword, int targetLcid)
        {
            return OpenFileBasedTranslationMemoryImpl(app, tmTask, tmwFilePath, userId, accessMode, tmPassword, targetLcid);
        }

        public static OpenTranslationMemoryState OpenFileBasedTranslationMemory(IApplication app, Drarovex.Interop.TMFileServices.ITask tmTask, string tmwFilePath, string userId, Drarovex.Interop.TMFileServices.tmaTmAccessMode accessMode, string tmPassword, int targetLcid)
        {
            // Converts the access mode between the two interop enum types by numeric value, so
            // each member maps to the member with the same value in the other enum.
            return OpenFileBasedTranslationMemoryImpl(app, tmTask, tmwFilePath, userId, (Drarovex.Interop.TMAccess.tmaTmAccessMode)accessMode, tmPassword, targetLcid);
        }

        public static OpenTranslationMemoryState OpenTranslationMemory(IApplication app, Drarovex.Interop.TMAccess.ITranslationMemory tm, IPhysicalTranslationMemory physicalTranslationMemory, string userId, Drarovex.Interop.TMAccess.tmaTmAccessMode accessMode, string tmPassword, int targetLcid)
        {
            return OpenTranslationMemoryImpl(app, tm, physicalTranslationMemory, userId, accessMode, tmPassword, targetLcid);
        }

        /// <summary>
        /// Bridges the other interop enum type to the main implementation by the same numeric cast.
        /// </summary>
        private static OpenTranslationMemoryState OpenTranslationMemoryImpl(IApplication app, object targetObject, IPhysicalTranslationMemory physicalTranslationMemory, string userId, Drarovex.Interop.TMFileServices.tmaTmAccessMode accessMode, string tmPassword, int targetLcid)
        {
            return OpenTranslationMemoryImpl(app, targetObject, physicalTranslationMemory, userId, (Drarovex.Interop.TMAccess.tmaTmAccessMode)accessMode, tmPassword, targetLcid);
        }

        /// <summary>
        /// The target object is typed as object so that any of the four interop interfaces handled
        /// by CallOpenTranslationMemory can be passed; any other type ends in an ArgumentException
        /// on the first attempt, which the handler then rethrows.
        /// </summary>
        private static OpenTranslationMemoryState OpenTranslationMemoryImpl(IApplication app, object targetObject, IPhysicalTranslationMemory physicalTranslationMemory, string userId, Drarovex.Interop.TMAccess.tmaTmAccessMode accessMode, string tmPassword, int targetLcid)
        {
            // Only local memories get a cached password here; server memories keep the empty or
            // null value and rely on the server credentials.
            if (tmPassword == null || tmPassword == "")
            {
                if (!physicalTranslationMemory.IsServerTranslationMemory)
                {
                    tmPassword = app.CredentialProvider.GetCachedLocalTranslationMemoryPassword(physicalTranslationMemory.LocalPath);
                }
            }

            // A server memory is given a fixed URI containing "://", so the state treats it as not
            // file-based and closes nothing in the workbench.
            OpenTranslationMemoryState state = GetTranslationMemoryAccess(
	            physicalTranslationMemory.IsServerTranslationMemory ? "tm://test/test" : physicalTranslationMemory.LocalPath);

            int retryCount = 0;

            bool success = false;

            do
            {
                // The URI is recomputed on every pass, so each retry asks the server memory for
                // its default connection URI again.
                string uri = physicalTranslationMemory.IsServerTranslationMemory ?
                    physicalTranslationMemory.GetDefaultConnectionUri().OriginalString :
                    physicalTranslationMemory.LocalPath;

                try
                {
                    CallOpenTranslationMemory(targetObject, uri, userId, accessMode, tmPassword, 0);

                    success = true;
                }
                catch (Exception ex)
                {
                    // The handler either returns normally, which repeats the loop (possibly with a
                    // new password written through the ref parameter), or throws, which ends the
                    // loop and leaves the method.
                    HandleOpenTranslationException(app, physicalTranslationMemory, ex, ref retryCount, ref tmPassword);
                }
            }
            while (!success);

            return state;
        }

        private static OpenTranslationMemoryState OpenFileBasedTranslationMemoryImpl(IApplication app, object targetObject, string tmwFilePath, string userId, Drarovex.Interop.TMAccess.tmaTmAccessMode accessMode, string tmPassword, int targetLcid)
        {
            if (tmPassword == null || tmPassword == "")
            {
                // Unlike the server-aware path, a file path always gets a cached password lookup
                // when none is given.
                tmPassword = app.CredentialProvider.GetCachedLocalTranslationMemoryPassword(tmwFilePath);
            }

            // Created before the first open attempt so any workbench instance holding this file is
            // closed first.
            OpenTranslationMemoryState state = GetTranslationMemoryAccess(tmwFilePath);

            int retryCount = 0;

            bool success = false;

            do
            {
                try
                {
                    CallOpenTranslationMemory(targetObject, tmwFilePath, userId, accessMode, tmPassword, 0);

                    success = true;
                }
                catch (Exception ex)
                {
                    // Only a password error on a path without "://" is retried here; connection
                    // errors are not retried on this path.
                    HandleOpenFileBasedTranslationException(app, tmwFilePath, ex, ref retryCount, ref tmPassword);
                }
            }
            while (!success);

            return state;
        }

        /// <summary>
        /// Dispatches on the runtime interface type in a fixed order, so an object implementing
        /// more than one interface uses the first matching branch.
        /// </summary>
        private static void CallOpenTranslationMemory(object targetObject, string uri, string userId, Drarovex.Interop.TMAccess.tmaTmAccessMode accessMode, string tmPassword, int targetLcid)
        {
            if (targetObject is Drarovex.Interop.TMFileServices.ITask)
            {
                (targetObject as Drarovex.Interop.TMFileServices.ITask).OpenTranslationMemory(uri, userId, accessMode, tmPassword, 0);
            }
            else if (targetObject is Drarovex.Interop.TMAccess.ITmMaintenanceTask)
            {
                (targetObject as Drarovex.Interop.TMAccess.ITmMaintenanceTask).OpenTranslationMemory(uri, userId, accessMode, tmPassword, 0);
            }
            else if (targetObject is Drarovex.Interop.TMAccess.IImportTask)
            {
                (targetObject as Drarovex.Interop.TMAccess.IImportTask).OpenTranslationMemory(uri, userId, accessMode, tmPassword, 0);
            }
            else if (targetObject is Drarovex.Interop.TMAccess.ITranslationMemory)
            {
                (targetObject as Drarovex.Interop.TMAccess.ITranslationMemory).Open(uri, userId, accessMode, tmPassword, 0);
            }
            else
            {
                // Thrown inside the caller's try block, so it reaches the exception handler, which
                // rethrows it because its message holds none of the recognised codes.
                throw new ArgumentException("Invalid target object.");
            }
        }

        /// <summary>
        /// Retries GetTMs only when the error message contains "(50600)"; any other exception is
        /// rethrown at once.
        /// </summary>
        public static Drarovex.Interop.TMAccess.TmDescriptors GetTms(Drarovex.Interop.TMAccess.TmBrowser tmBrowser, string tmServer, string userId, string password)
        {
            Drarovex.Interop.TMAccess.TmDescriptors tms = null;

            int retryCount = 0;

            do
            {
                try
                {
                    tms = tmBrowser.GetTMs(tmServer, userId, password);
                }
                catch (Exception ex)
                {
                    if (ex.Message.IndexOf("(50600)") != -1)
                    {
                        // Worked example: failures one and two see 0 and 1, which are below 2, so
                        // they sleep and retry; failure three sees 2 and throws, and the trace
                        // then reports 3 because of the post-increment.
                        if (retryCount++ < MAX_TM_OPEN_RETRIES)
                        {
                            System.Diagnostics.Trace.WriteLine("TmBrowser.GetTMs failed. Unable to connect to the DRAROVEX User Manager. Retrying.");

                            // Waits a random delay of 0 to 999 milliseconds before the next
                            // attempt; a new Random is created on each retry.
                            Thread.Sleep(new Random().Next(1000));
                        }
                        else
                        {
                            System.Diagnostics.Trace.WriteLine(
                                String.Format("TmBrowser.GetTMs failed. Unable to connect to the DRAROVEX User Manager. " +
                                    "Maximum retries ({0}) reached, no further attempts will be made.", retryCount));

                            throw ex;
                        }

                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
            while (tms == null);

            return tms;
        }

        /// <summary>
        /// Decides whether an open failure is retried or rethrown, and may replace the password
        /// through the ref parameter; returning normally tells the caller's loop to try again.
        /// </summary>
        private static void HandleOpenTranslationException(IApplication app, IPhysicalTranslationMemory tm, Exception ex, ref int retryCount, ref string tmPassword)
        {
            if (ex.Message.IndexOf("(50600)") != -1)
            {
                // Connection retries and password retries draw on the same counter, so a mix of
                // "(50600)" and "(50003)" failures still stops after two retries in total.
                if (retryCount++ < MAX_TM_OPEN_RETRIES)
                {
                    System.Diagnostics.Trace.WriteLine("TmBrowser.GetTMs failed. Unable to connect to the DRAROVEX User Manager. Retrying.");

                    Thread.Sleep(new Random().Next(1000));
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine(
                        String.Format("TmBrowser.GetTMs failed. Unable to connect to the DRAROVEX User Manager. " +
                            "Maximum retries ({0}) reached, no further attempts will be made.", retryCount));

                    throw ex;
                }
            }
            else if (ex.Message.IndexOf("(50003)") != -1 && !tm.IsServerTranslationMemory)
            {
                // Password was incorrect for the TM; This could be because a
                // password was cached but no longer valid due to an organization
                // change.

                if (retryCount++ < MAX_TM_OPEN_RETRIES)
                {
                    // reset the current cached password, and get a new one
                    app.CredentialProvider.ResetLocalTranslationMemoryPassword(tm.LocalPath);
                    // Drops the cached password and asks the credential provider for a fresh one;
                    // the new value is used by the next loop pass.
                    tmPassword = app.CredentialProvider.GetLocalTranslationMemoryPassword(tm.LocalPath);
                    // A null password ends the retries by rethrowing the original error.
                    if (tmPassword == null)
                    {
                        throw ex;
                    }
                }
                else
                {
                    throw ex;
                }
            }
            else if (tm.IsServerTranslationMemory)
            {
                // For server memories, the stored server credential is reset before wrapping the
                // error, so it is not reused on a later call; no retry is made here.
                if (ex.Message.IndexOf("(50605)") != -1)
                {
                    // User credentials are incorrect.
                    app.CredentialProvider.ResetCredential(tm.TranslationMemoryServer);
                    throw new LogonFailedException(LogonFailedExceptionType.BadLogin, ex.Message, ex);
                }
                else if (ex.Message.IndexOf("(50603)") != -1)
                {
                    // Login credentials are incorrect
                    app.CredentialProvider.ResetCredential(tm.TranslationMemoryServer);
                    throw new LogonFailedException(LogonFailedExceptionType.BadPassword, ex.Message, ex);
                }

                // Any other server error is rethrown unchanged.
                throw ex;
            }
            else
            {
                throw ex;
            }
        }

        /// <summary>
        /// File-based counterpart of the handler above; it only ever retries the "(50003)" password
        /// case, and only for paths without "://".
        /// </summary>
        private static void HandleOpenFileBasedTranslationException(IApplication app, string uri, Exception ex, ref int retryCount, ref string tmPassword)
        {
            if (ex.Message.IndexOf("(50003)") != -1)
            {
                if (IsFileBasedTranslationMemoryUri(uri))
                {
                    // Password was incorrect for the TM; This could be because a
                    // password was cached but no longer valid.

                    if (retryCount++ < MAX_TM_OPEN_RETRIES)
                    {
                        // reset the current cached password, and get a new one
                        app.CredentialProvider.ResetLocalTranslationMemoryPassword(uri);
                        tmPassword = app.CredentialProvider.GetLocalTranslationMemoryPassword(uri);
                        if (tmPassword == null)
                        {
                            throw ex;
                        }
                    }
                    else
                    {
                        throw ex;
                    }
                }
                else
                {
                    throw ex;
                }
            }
            else
            {
                throw ex;
            }
        }

        /// <summary>
        /// A string counts as a file path when it lacks "://"; this same test is repeated in
        /// OpenTranslationMemoryState.
        /// </summary>
        private static bool IsFileBasedTranslationMemoryUri(string uri)
        {
            return uri.IndexOf("://") == -1;
        }

        /// <summary>
        /// Maps a COM error to a project API exception by searching its message, in order, for
        /// "(50603)", "(50605)" and "Incorrect target language"; the first match wins, and anything
        /// else becomes a plain ProjectApiException.
        /// </summary>
        public static ProjectApiException GetTranslationMemoryException(COMException ex)
        {
            if (ex.Message.IndexOf("(50603)") != -1)
            {
                return new LogonFailedException(LogonFailedExceptionType.BadPassword, ex.Message, ex);
            }
            else if (ex.Message.IndexOf("(50605)") != -1)
            {
                return new LogonFailedException(LogonFailedExceptionType.BadLogin, ex.Message, ex);
            }
            else if (ex.Message.IndexOf("Incorrect target language") != -1)
            {
                return new InvalidTranslationMemoryLanguageException(ex.Message, ex);
            }
            else
            {
                return new ProjectApiException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Building the state has side effects: for a file path it may close the memory in a
        /// running workbench instance.
        /// </summary>
        public static OpenTranslationMemoryState GetTranslationMemoryAccess(string tmwFilePath)
        {
            return new OpenTranslationMemoryState(tmwFilePath);
        }
    }

    /// <summary>
    /// Helps to solve an exclusivity problem likely to exist on the Workstation
    /// when running Project API code due to a bug in the implementation of the TM
    /// Administrative Tasks API in DrarovexHook.exe.
    /// </summary>
    public class OpenTranslationMemoryState
    {
        /// <summary>
        /// Cached class id string, read from the registry on first use and shared by all instances.
        /// </summary>
        private static string _lazyTw4WinAppId = null;

        private string _uri;
        private bool _shouldRestore;
        private Drarovex.Interop.TWB.Application _app;

        /// <summary>
        /// Only file paths trigger the workbench search; URIs with "://" leave ShouldRestore false.
        /// </summary>
        internal OpenTranslationMemoryState(string uri)
        {
            _uri = uri;

            if (IsFileBasedTranslationMemoryUri(_uri))
            {
                FindExclusivelyOpenTranslationMemory();
            }
        }

        private static bool IsFileBasedTranslationMemoryUri(string uri)
        {
            return uri.IndexOf("://") == -1;
        }

        /// <summary>
        /// Closes the memory in the first workbench instance whose open memory's file name equals
        /// the URI exactly, and records that instance so Restore can reopen it; later instances are
        /// not checked.
        /// </summary>
        private void FindExclusivelyOpenTranslationMemory()
        {
            _shouldRestore = false;

            foreach (Drarovex.Interop.TWB.Application app in GetWorkbenchInstances())
            {
                // Uses Object.Equals for the comparison, so the file names must match character
                // for character, including case.
                if (app.TranslationMemory.IsOpen() && System.Object.Equals(app.TranslationMemory.FileName(),_uri))
                {
                    app.TranslationMemory.Close();
                    
                    _app = app;

                    _shouldRestore = true;
                    
                    return;
                }
            }
        }

        /// <summary>
        /// Collects every object in the COM running object table whose moniker display name,
        /// upper-cased, contains the upper-cased class id from TW4WinAppId.
        /// </summary>
        [STAThread]
        public static System.Collections.Generic.List<Drarovex.Interop.TWB.Application> GetWorkbenchInstances()
        {
            System.Collections.Generic.List<Drarovex.Interop.TWB.Application> apps = new System.Collections.Generic.List<Drarovex.Interop.TWB.Application>();

            IntPtr pNum = new IntPtr();

            System.Runtime.InteropServices.ComTypes.IRunningObjectTable pprot;
            System.Runtime.InteropServices.ComTypes.IEnumMoniker pprenumMoniker;
            System.Runtime.InteropServices.ComTypes.IMoniker[] monikerList = new System.Runtime.InteropServices.ComTypes.IMoniker[1];

            // The HRESULT results of these calls are not checked; the code goes on with the out
            // values it receives.
            GetRunningObjectTable(0, out pprot);
            pprot.EnumRunning(out pprenumMoniker);
            pprenumMoniker.Reset();

            // Next returns 0 while it still fetches a moniker; the zero pointer passed for the
            // fetched count means no count is returned.
            while (pprenumMoniker.Next(1, monikerList, pNum) == 0)
            {
                System.Runtime.InteropServices.ComTypes.IBindCtx pbc;
                string name;

                CreateBindCtx(0, out pbc);
                // A new bind context is created for each moniker to read its display name.
                monikerList[0].GetDisplayName(pbc, null, out name);

                Guid clsid;
                monikerList[0].GetClassID(out clsid);

                // Both sides are upper-case, so the substring test is case-insensitive.
                if (name.ToUpper().IndexOf(TW4WinAppId) != -1)
                {
                    Object activeObject;

                    // Retrieves the live object registered for this moniker and casts it to the
                    // workbench application interface; an object of another type would make the
                    // cast throw.
                    pprot.GetObject(monikerList[0], out activeObject);
                    apps.Add((Drarovex.Interop.TWB.Application)activeObject);
                }
            }


            return apps;
        }

        /// <summary>
        /// Reads the default value of the CLSID subkey once and stores it upper-cased; the finally
        /// block closes the key even if reading it throws.
        /// </summary>
        private static string TW4WinAppId
        {
            get
            {
                if (_lazyTw4WinAppId == null)
                {
                    Microsoft.Win32.RegistryKey tw4WinRegistry = null;

                    try
                    {
                        tw4WinRegistry = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"TW4Win.Application\CLSID");
                        _lazyTw4WinAppId = tw4WinRegistry.GetValue(null).ToString().ToUpper();
                    }
                    finally
                    {
                        if (tw4WinRegistry != null)
                        {
                            tw4WinRegistry.Close();
                        }
                    }
                }

                return _lazyTw4WinAppId;
            }
        }

        [DllImport("ole32.dll")]
        private static extern int GetRunningObjectTable(int reserved, out System.Runtime.InteropServices.ComTypes.IRunningObjectTable prot);

        [DllImport("ole32.dll")]
        private static extern int CreateBindCtx(int reserved, out System.Runtime.InteropServices.ComTypes.IBindCtx ppbc);

        public string Uri
        {
            get
            {
                return _uri;
            }
        }

        /// <summary>
        /// True only between construction, when a workbench memory was closed, and the first
        /// Restore call.
        /// </summary>
        public bool ShouldRestore
        {
            get
            {
                return _shouldRestore;
            }
        }

        /// <summary>
        /// Reopens the last memory in the workbench instance recorded during construction.
        /// </summary>
        public void Restore()
        {
            if (_shouldRestore)
            {
                // Cleared before the reopen call, so repeated calls do nothing, even if OpenLastTM
                // throws.
                _shouldRestore = false;

                _app.OpenLastTM();
            }
        }
    }
}
