using System;
using System.ServiceModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.DataContainers;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.ServerConector
{
    /// <summary>
    /// Client for the 2017 service; each call counts itself, takes a proxy, maps faults, and then
    /// releases the channel in finally.
    /// </summary>
    public class ServerConnector2017 : ServerConnector
    {
        /// <summary>
        /// Relative path of the 2017 endpoint. The constructor still takes its own servicePath
        /// argument.
        /// </summary>
        public const string SERVICE_PATH = "/MultiTerm/MultiTermService2017";

        /// <summary>
        /// All connection setup is done by the base class. Compression is passed through unchanged.
        /// </summary>
        public ServerConnector2017(string baseAddress, string servicePath, UserCredentials credentials, bool useCompresion) : base(baseAddress, servicePath, credentials, useCompresion)
        {
        }


        /// <summary>
        /// Returns a list of GroupShare roles
        /// </summary>
        /// <returns>The full list of GroupShare roles</returns>
        public override GroupShareRole[] ServerGetGroupShareRoles()
        {
            // This stays null if GetProxy throws, so CleanupChannel can be handed null.
            ITerminologyConnectionProvider proxy = null;
            var bException = false;
            try
            {
                // Counted before the proxy is obtained, so calls that fail to connect are counted
                // too.
                CallCounter++;

                proxy = GetProxy();
                return proxy.ServerGetGroupShareRoles();
            }
            catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> fe)
            {
                // The typed ServiceError fault must be caught before plain FaultException.
                // Otherwise the general handler would take it first.
                var ex = ProcessServiceException(fe);
                // The result of ProcessException is passed to CleanupChannel in finally to decide
                // how the channel is released.
                bException = ProcessException(ex);
                // The converted exception is thrown, not the fault, so callers see what
                // ProcessServiceException produced.
                throw ex;
            }
            catch (FaultException fe)
            {
                var ex = ProcessServiceException(fe);
                bException = ProcessException(ex);
                throw ex;
            }
            catch (Exception e)
            {
                // Non-fault errors are rethrown with their original stack. Only the flag for
                // CleanupChannel is recorded.
                bException = ProcessException(e);
                throw;
            }
            finally
            {
                // Runs on success and on every error path, so every call releases its channel.
                CleanupChannel(proxy as ICommunicationObject, bException);
            }
        }

        /// <summary>
        /// Returns a list of GroupShare roles assigned to the Termbase
        /// </summary>
        /// <param name="cookie">Termbase id or name</param>
        /// <param name="termbaseRoleId">Termbase role id</param>
        /// <returns>The list of GroupShare roles</returns>
        public override GroupShareRole[] SecurityGetGroupShareRoles(string cookie, int termbaseRoleId)
        {
            // Same call pattern as ServerGetGroupShareRoles: count, proxy, map faults, clean up.
            ITerminologyConnectionProvider proxy = null;
            var bException = false;
            try
            {
                CallCounter++;

                proxy = GetProxy();
                return proxy.SecurityGetGroupShareRoles(cookie, termbaseRoleId);
            }
            catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> fe)
            {
                var ex = ProcessServiceException(fe);
                bException = ProcessException(ex);
                throw ex;
            }
            catch (FaultException fe)
            {
                var ex = ProcessServiceException(fe);
                bException = ProcessException(ex);
                throw ex;
            }
            catch (Exception e)
            {
                bException = ProcessException(e);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, bException);
            }
        }

        /// <summary>
        /// Sets the Termbase Role for a GroupShare group
        //  Requires Administer user rights on the Termbase. 
        /// </summary>
        /// <param name="cookie">Termbase id or name</param>
        /// <param name="termbaseRoleId">Termbase role id</param>
        /// <param name="gsRoleId">The GroupShare role to be added</param>
        public override void SecurityAddGroupShareRole(string cookie, int termbaseRoleId, Guid gsRoleId)
        {
            // Same call pattern, with no return value. Failures surface only as exceptions.
            ITerminologyConnectionProvider proxy = null;
            var bException = false;
            try
            {
                CallCounter++;

                proxy = GetProxy();
                proxy.SecurityAddGroupShareRole(cookie, termbaseRoleId, gsRoleId);
            }
            catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> fe)
            {
                var ex = ProcessServiceException(fe);
                bException = ProcessException(ex);
                throw ex;
            }
            catch (FaultException fe)
            {
                var ex = ProcessServiceException(fe);
                bException = ProcessException(ex);
                throw ex;
            }
            catch (Exception e)
            {
                bException = ProcessException(e);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, bException);
            }
        }
        /// <summary>
        /// Removes the GroupShare role from a Termbase Role
        /// </summary>
        /// <remarks>Requires Administer user rights on the Termbase. </remarks>
        /// <param name="cookie">Termbase id or name</param>
        /// <param name="termbaseRoleId">Termbase role id</param>
        /// <param name="gsRoleId">The GroupShare role to be removed</param>
        public override void SecurityRemoveGroupShareRole(string cookie, int termbaseRoleId, Guid gsRoleId)
        {
            // Same call pattern as SecurityAddGroupShareRole, taking the same three arguments.
            ITerminologyConnectionProvider proxy = null;
            var bException = false;
            try
            {
                CallCounter++;

                proxy = GetProxy();
                proxy.SecurityRemoveGroupShareRole(cookie, termbaseRoleId, gsRoleId);
            }
            catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> fe)
            {
                var ex = ProcessServiceException(fe);
                bException = ProcessException(ex);
                throw ex;
            }
            catch (FaultException fe)
            {
                var ex = ProcessServiceException(fe);
                bException = ProcessException(ex);
                throw ex;
            }
            catch (Exception e)
            {
                bException = ProcessException(e);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, bException);
            }
        }
        /// <summary>
        /// Used during the sync process, the normal content update also triggers the server to rebuild the index and metadata cache
        /// This function calls a new server method to update the xml blob, but doesn't update the Xpress index and metadata cache, and hence doesn't advance the termbase version
        /// </summary>
        /// <param name="cookie">Termbase cookie we got from logging in to the termbase</param>
        /// <param name="newContent">Updated XML from the local termbase, ie. when the client updates the present values or creates new entries it will update the xml to create the new entry objects etc</param>
        /// <param name="conceptID">The concept that was updated</param>
        public override void TermbaseUpdateContentWithoutCacheUpdate(string cookie, string newContent, int conceptID)
        {
            // Same call pattern. The whole XML content is sent in a single request.
            ITerminologyConnectionProvider proxy = null;
            var bException = false;
            try
            {
                CallCounter++;

                proxy = GetProxy();
                proxy.TermbaseUpdateContentWithoutCacheUpdate(cookie, newContent, conceptID);
            }
            catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> fe)
            {
                var ex = ProcessServiceException(fe);
                bException = ProcessException(ex);
                throw ex;
            }
            catch (FaultException fe)
            {

                var ex = ProcessServiceException(fe);
                bException = ProcessException(ex);
                throw ex;
            }
            catch (Exception e)
            {
                bException = ProcessException(e);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, bException);
            }
        }
        /// <summary>
        /// Get the organization for the termbase
        /// </summary>
        /// <param name="termbaseName">The termbase name</param>
        /// <param name="organizationName">The name of the organization the termbase is assigned to</param>
        /// <returns>The id of the organization the termbase is assigned to</returns>
        public override string TermbaseGetOrganization(string termbaseName, out string organizationName)
        {
            // Same call pattern. organizationName is assigned only when the server call returns.
            ITerminologyConnectionProvider proxy = null;
            var bException = false;
            try
            {
                CallCounter++;

                proxy = GetProxy();
                // The out value comes straight from the proxy. If the call throws, the caller gets
                // no value.
                return proxy.TermbaseGetOrganization(termbaseName, out organizationName);
            }
            catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> fe)
            {
                var ex = ProcessServiceException(fe);
                bException = ProcessException(ex);
                throw ex;
            }
            catch (FaultException fe)
            {
                var ex = ProcessServiceException(fe);
                bException = ProcessException(ex);
                throw ex;
            }
            catch (Exception e)
            {
                bException = ProcessException(e);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, bException);
            }
        }

        /// <summary>
        /// Returns whether the termbase connection can do batch operations or not
        /// </summary>
        /// <param name="bstr_cookie">The termbase cookie</param>
        /// <returns>Boolean, the optimal thing would be to always return true, as only the batch controller will query this and use the functionality if it's available it not one has to go through the old legacy code</returns>
        public override bool TermbaseCanBatchOperations(string bstr_cookie)
        {
            // Same call pattern. A failed call throws instead of returning false.
            ITerminologyConnectionProvider proxy = null;
            var bException = false;
            try
            {
                CallCounter++;

                proxy = GetProxy();
                return proxy.TermbaseCanBatchOperations(bstr_cookie);
            }
            catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> fe)
            {
                var ex = ProcessServiceException(fe);
                bException = ProcessException(ex);
                throw ex;
            }
            catch (FaultException fe)
            {
                var ex = ProcessServiceException(fe);
                bException = ProcessException(ex);
                throw ex;
            }
            catch (Exception e)
            {
                bException = ProcessException(e);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, bException);
            }
        }

        /// <summary>
        /// Gets the MT server version
        /// </summary>
        public override EServerVersion ServerVersion => EServerVersion.Groupshare2017;
    }
}
