using System;
using System.Linq;

namespace Garletor.MultiTerm.Client.Connectors
{
    /// <summary>
    /// Allows clients to perform Job operations.
    /// </summary>
    public class JobsProxy : TerminologyConnectorProxy
    {
        /// <summary>
        /// Internal so that only the parent connector creates it and supplies its connection and
        /// session state.
        /// </summary>
        internal JobsProxy(TerminologyConnector parent)
        {
            this.Parent = parent;
        }

        /// <summary>
        /// Aborts the specified job.
        /// </summary>
        /// <param name="jobId">The job to be aborted.</param>
        public void Abort(System.String jobId)
        {
            // Job-wide calls such as this one send the plain session cookie, because a job ID is
            // not tied to a termbase cookie.
            this.ConnectionProvider.JobAbort(this.Cookie, jobId);
        }

        /// <summary>
        /// Creates a new job.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="jobType">The job type: 1-Import
        ///   2- Export
        ///   3- Calc
        ///   4- Reindex
        ///   5- Restructure
        ///   6- Generic
        ///   7- SortTermbase, 
        ///   13- ucsImport job type, 
        ///   14- ucsExport job type,
        ///   Others - Not supported.
        /// </param>
        /// <param name="catalogueId">The object ID of the catalogue entry for termbase that this job is associated with.</param>
        /// <param name="uid">Object identifier of the catalogue entry for user that this job is associated with..  1 is the administrator.</param>
        /// <param name="initData">XML string specifing job  parameters, such as source location or locations, and destination location.</param>
        /// <returns>The newly created Job ID.</returns>
        public System.String Create(System.String physicalDBName, int jobType, int catalogueId, int uid, System.String initData)
        {
            // Job creation is scoped to a termbase, so it needs the termbase cookie rather than
            // the plain session cookie.
            return this.ConnectionProvider.JobCreate(this.GetTermbaseCookie(physicalDBName), jobType, catalogueId, uid, initData);
        }

        /// <summary>
        /// Deletes the specified job.
        /// </summary>
        /// <param name="jobId">The job to be deleted.</param>
        public void Delete(System.String jobId)
        {
            this.ConnectionProvider.JobDelete(this.Cookie, jobId);
        }

        /// <summary>
        /// InputFileReady - Signals that the input file (e.g., for Import etc.) for the job is in the destination folder and is ready for the job to run.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="jobId">The job's ID.</param>
        public void InputFileReady(System.String physicalDBName, System.String jobId)
        {
            // Call this only after the input file is fully in place; it is the signal that lets
            // the job start reading that file.
            this.ConnectionProvider.JobInputFileReady(this.GetTermbaseCookie(physicalDBName), jobId);
        }

        /// <summary>
        /// GetAllJobs - Returns a list of all job IDs on the MultiTerm server.
        /// </summary>
        /// <returns>A list of job IDs.</returns>
        public System.String GetAllJobs()
        {
            // Returns a single string rather than a typed list; callers parse the ID list
            // themselves.
            return this.ConnectionProvider.JobGetAllJobs(this.Cookie);
        }

        /// <summary>
        /// Returns a list of user job IDs on the MultiTerm server
        /// </summary>
        /// <returns>Returns a list of user job IDs on the MultiTerm server </returns>
        public System.String GetUserJobs()
        {
            return this.ConnectionProvider.JobGetUserJobs(this.Cookie);
        }

        /// <summary>
        /// GetStatus - Returns the status of the specified job.
        /// </summary>
        /// <param name="jobId">The job to be checked.</param>
        /// <returns>Returns an XML representation of the job's status.</returns>
        public System.String GetStatus(System.String jobId)
        {
            return this.ConnectionProvider.JobGetStatus(this.Cookie, jobId);
        }

        /// <summary>
        /// KeepAlive - Updates the user and server activity times and sets the progress.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="jobId">The job's ID.</param>
        /// <param name="progress">The progress of the job given as a value from 0 to 100.</param>
        public void KeepAlive(System.String physicalDBName, System.String jobId, int progress)
        {
            // The progress value is forwarded without range checking, so keeping it within 0 to
            // 100 is up to the caller.
            this.ConnectionProvider.JobKeepAlive(this.GetTermbaseCookie(physicalDBName), jobId, progress);
        }

        /// <summary>
        /// SetError - Used by the server end of the job control system to report an error condition for a job.
        /// </summary>
        /// <param name="jobId">  The job's ID.</param>
        /// <param name="statusXML">A status XML string, as returned by GetStatus().</param>
        /// <returns>The caller should abort processing if the return value is TRUE, otherwise the error is invalid, 
        /// for example, because the job has already been aborted.</returns>
        public bool SetError(System.String jobId, System.String statusXML)
        {
            // A false result means the error was not accepted, for example because the job was
            // already aborted; a true result means the caller should stop processing.
            return this.ConnectionProvider.JobSetError(this.Cookie, jobId, statusXML);
        }

        /// <summary>
        /// GetOutputFilePathforExport - Gets output File path of job.
        /// </summary>
        /// <param name="jobId">The job's ID.</param>
        /// <returns>Path to output File.</returns>
        public System.String GetOutputFilePathforExport(System.String jobId)
        {
            // Sends no cookie at all, only the job ID.
            return this.ConnectionProvider.JobGetOutputFilePathforExport(jobId);
        }
        /// <summary>
        /// Get Jobs folder location.
        /// </summary>
        /// <returns>Folder location as string</returns>
        public System.String GetFolderLocation()
        {
            // Needs no cookie or parameters; the folder location comes from the connection.
            return this.ConnectionProvider.JobsGetFolderLocation();
        }
        
        /// <summary>
        /// Same cookie derivation used by the other proxies: physicalDBName plus session cookie
        /// plus privilege.
        /// </summary>
        private string GetTermbaseCookie(System.String physicalDBName)
        {
            return Garletor.MultiTerm.Client.Connectors.TermbaseCookieGeneration.GetTermbaseCookie(physicalDBName, this.Cookie, this.Privilege);
        }
    }
}
