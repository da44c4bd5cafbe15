using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.Enterprise2.Platform.Contracts.Communication;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Contracts;
using System;
using System.ServiceModel;

namespace Garletor.MultiTerm.Client.Connectors
{
    /// <summary>
    /// Connector for the 2017 server generation. It inherits all 2015 calls and adds role,
    /// organisation, content and batch operations, each with the same proxy, fault and cleanup
    /// pattern as its base.
    /// </summary>
    public class ServerConnector2017 : ServerConnector2015
    {
        /// <summary>
        /// Service contract path.
        /// </summary>
        public const String SERVICE_PATH = "/MultiTerm/MultiTermService2017";

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerConnector2017"/> class.
        /// </summary>
        /// <param name="baseAddress">The base address of the service.</param>
        /// <param name="servicePath">The service path.</param>
        /// <param name="credentials">The user credentials.</param>
        /// <param name="useCompression">if set to <c>true</c> the connector will use SOAP compression.</param>
        public ServerConnector2017(String baseAddress, String servicePath, UserCredentials credentials, bool useCompression)
            : base(baseAddress, servicePath, credentials, useCompression)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerConnector2017"/> class.
        /// </summary>
        /// <param name="identityCache">The identity cache.</param>
        /// <param name="baseAddress">The base address of the service.</param>
        /// <param name="servicePath">The service path.</param>
        /// <param name="credentials">The user credentials.</param>
        /// <param name="useCompresion">if set to <c>true</c> the connector will use SOAP compression.</param>
        public ServerConnector2017(IdentityInfoCache identityCache, String baseAddress, String servicePath, UserCredentials credentials, bool useCompresion)
            : base(identityCache, baseAddress, servicePath, credentials, useCompresion)
        {
        }


        /// <summary>
        /// Returns the list with <see cref="GroupShareRole"/> items defined on the GroupShare server. This list is at the forefront for mapping between a
        /// <see cref="TermbaseRoleType"/> and the GS roles.
        /// </summary>
        /// <returns>An array of GS roles from the server</returns>
        /// <remarks>
        /// Possible Errors:
        /// - Error number:  401, Description: User is not authorized to execute this request.
        /// </remarks>
        public override GroupShareRole[] ServerGetGroupShareRoles()
        {
            // This call takes no cookie, so the only identity sent is whatever the proxy carries
            // from the connector's credentials.
            ITerminologyConnectionProvider proxy = null;
            bool faultExceptionEncountered = false;

            try
            {
                ServerConnector.CallCounter++;
                proxy = GetProxy();
                return proxy.ServerGetGroupShareRoles();
            }
            catch (FaultException<ServiceError> ex)
            {
                Exception mtException = ProcessServiceException(ex);
                faultExceptionEncountered = this.ProcessException(mtException);
                throw mtException;
            }
            catch (FaultException ex)
            {
                Exception mtException = ProcessServiceException(ex);
                faultExceptionEncountered = this.ProcessException(mtException);
                throw mtException;
            }
            catch (Exception e)
            {
                faultExceptionEncountered = this.ProcessException(e);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, faultExceptionEncountered);
            }
        }

        /// <summary>
        /// Returns a list of GS roles that have been assigned to the given TbRole.
        /// </summary>
        /// <param name="cookie">The session cookie</param>
        /// <param name="termbaseRoleId">The id of the TbRole to get GS role assignments for</param>
        /// <returns>An array of assigned GS roles from the server</returns>
        /// <remarks>
        /// Possible Errors:
        /// - Error number:  401, Description: User is not authorized to execute this request.
        /// - Error number:  4017, Description: 'pbstrCookie' is not a valid session cookie.
        /// - Error number:  4043, Description: 'lRoleId' does not identify an existing Role object.
        /// </remarks>
        public override GroupShareRole[] SecurityGetGroupShareRoles(String cookie, int termbaseRoleId)
        {
            // termbaseRoleId goes to the server unchecked; an unknown id comes back as a fault,
            // error 4043, and is converted like any other fault.
            ITerminologyConnectionProvider proxy = null;
            bool faultExceptionEncountered = false;

            try
            {
                ServerConnector.CallCounter++;
                proxy = GetProxy();
                return proxy.SecurityGetGroupShareRoles(cookie, termbaseRoleId);
            }
            catch (FaultException<ServiceError> ex)
            {
                Exception mtException = ProcessServiceException(ex);
                faultExceptionEncountered = this.ProcessException(mtException);
                throw mtException;
            }
            catch (FaultException ex)
            {
                Exception mtException = ProcessServiceException(ex);
                faultExceptionEncountered = this.ProcessException(mtException);
                throw mtException;
            }
            catch (Exception e)
            {
                faultExceptionEncountered = this.ProcessException(e);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, faultExceptionEncountered);
            }
        }

        /// <summary>
        /// Assigns GS roles to the passed TbRole.
        /// </summary>
        /// <param name="cookie">The session cookie</param>
        /// <param name="termbaseRoleId">The TbRole Id</param>
        /// <param name="gsRoleId">The GS Role Id</param>
        /// <remarks>
        /// Possible Errors:
        /// - Error number:  401, Description: User is not authorized to execute this request.
        /// - Error number:  4017, Description: 'pbstrCookie' is not a valid session cookie.
        /// - Error number:  4014, Description: Parameter '&lt;%arg&gt;' contains invalid (NULL) values.
        /// - Error number:  4043, Description: 'TermbaseRoleId' does not identify an existing Role object.
        /// </remarks>
        public override void SecurityAddGroupShareRole(String cookie, int termbaseRoleId, Guid gsRoleId)
        {
            // gsRoleId is a Guid value type, so Guid.Empty can be passed; whether the server
            // accepts it is decided only on the server.
            ITerminologyConnectionProvider proxy = null;
            bool faultExceptionEncountered = false;

            try
            {
                ServerConnector.CallCounter++;
                proxy = GetProxy();
                proxy.SecurityAddGroupShareRole(cookie, termbaseRoleId, gsRoleId);
                return;
            }
            catch (FaultException<ServiceError> ex)
            {
                Exception mtException = ProcessServiceException(ex);
                faultExceptionEncountered = this.ProcessException(mtException);
                throw mtException;
            }
            catch (FaultException ex)
            {
                Exception mtException = ProcessServiceException(ex);
                faultExceptionEncountered = this.ProcessException(mtException);
                throw mtException;
            }
            catch (Exception e)
            {
                faultExceptionEncountered = this.ProcessException(e);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, faultExceptionEncountered);
            }
        }

        /// <summary>
        /// Unassigns GS roles from the passed TbRole.
        /// </summary>
        /// <param name="cookie">The session cookie</param>
        /// <param name="termbaseRoleId">The TbRole Id</param>
        /// <param name="gsRoleId">The GS Role Id</param>
        /// <remarks>
        /// Possible Errors:
        /// - Error number:  401, Description: User is not authorized to execute this request.
        /// - Error number:  4017, Description: 'pbstrCookie' is not a valid session cookie.
        /// - Error number:  4014, Description: Parameter '&lt;%arg&gt;' contains invalid (NULL) values.
        /// - Error number:  4043, Description: 'TermbaseRoleId' does not identify an existing Role object.
        /// </remarks>
        public override void SecurityRemoveGroupShareRole(String cookie, int termbaseRoleId, Guid gsRoleId)
        {
            // Mirror of SecurityAddGroupShareRole with the same arguments and fault handling; only
            // the proxy operation is different.
            ITerminologyConnectionProvider proxy = null;
            bool faultExceptionEncountered = false;

            try
            {
                ServerConnector.CallCounter++;
                proxy = GetProxy();
                proxy.SecurityRemoveGroupShareRole(cookie, termbaseRoleId, gsRoleId);
                return;
            }
            catch (FaultException<ServiceError> ex)
            {
                Exception mtException = ProcessServiceException(ex);
                faultExceptionEncountered = this.ProcessException(mtException);
                throw mtException;
            }
            catch (FaultException ex)
            {
                Exception mtException = ProcessServiceException(ex);
                faultExceptionEncountered = this.ProcessException(mtException);
                throw mtException;
            }
            catch (Exception e)
            {
                faultExceptionEncountered = this.ProcessException(e);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, faultExceptionEncountered);
            }
        }

        /// <summary>
        /// Updates the content (usually as result of concepts and/or terms and/or definitions modifications in the WinClient) of a transaction without updating MtCache.
        /// </summary>
        /// <param name="cookie">The session cookie</param>
        /// <param name="newContent">The new content</param>
        /// <param name="conceptID">The concept id to update</param>
        /// <remarks>
        /// Possible Errors:
        /// - Error number:  401, Description: User is not authorized to execute this request.
        /// - Error number:  4017, Description: 'pbstrCookie' is not a valid session cookie.
        /// - Error number:  5012, Description: Content could not be saved.
        /// </remarks>
        public override void TermbaseUpdateContentWithoutCacheUpdate(String cookie, String newContent, int conceptID)
        {
            // Only the server content changes; the cache named in the summary is left as it is, so
            // callers that read from it may see old data until it is refreshed elsewhere.
            ITerminologyConnectionProvider proxy = null;
            bool faultExceptionEncountered = false;

            try
            {
                ServerConnector.CallCounter++;
                proxy = GetProxy();
                proxy.TermbaseUpdateContentWithoutCacheUpdate(cookie, newContent, conceptID);
                return;
            }
            catch (FaultException<ServiceError> ex)
            {
                Exception mtException = ProcessServiceException(ex);
                faultExceptionEncountered = this.ProcessException(mtException);
                throw mtException;
            }
            catch (FaultException ex)
            {
                Exception mtException = ProcessServiceException(ex);
                faultExceptionEncountered = this.ProcessException(mtException);
                throw mtException;
            }
            catch (Exception e)
            {
                faultExceptionEncountered = this.ProcessException(e);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, faultExceptionEncountered);
            }
        }

        /// <summary>
        /// Returns the organization of a term base. Empty string if user is not assigned to the organization.
        /// </summary>
        /// <param name="termbaseName">The term base name</param>
        /// <param name="organizationName">The organization name</param>
        /// <returns>The organization display name assigned to the user (empty string if no assignment) </returns>
        /// <remarks>
        /// Possible Errors:
        /// - Error number:  401, Description: User is not authorized to execute this request.
        /// - Error number:  5001, Description: Cookie is not valid.
        /// - Error number:  5027, Description: Termbase could not be found.
        /// </remarks>
        public override String TermbaseGetOrganization(string termbaseName, out string organizationName)
        {
            // Two results come back from this call: the return value and organizationName. If the
            // call throws, neither is given to the caller.
            ITerminologyConnectionProvider proxy = null;
            bool faultExceptionEncountered = false;

            try
            {
                ServerConnector.CallCounter++;
                proxy = GetProxy();
                return proxy.TermbaseGetOrganization(termbaseName, out organizationName);
            }
            catch (FaultException<ServiceError> ex)
            {
                Exception mtException = ProcessServiceException(ex);
                faultExceptionEncountered = this.ProcessException(mtException);
                throw mtException;
            }
            catch (FaultException ex)
            {
                Exception mtException = ProcessServiceException(ex);
                faultExceptionEncountered = this.ProcessException(mtException);
                throw mtException;
            }
            catch (Exception e)
            {
                faultExceptionEncountered = this.ProcessException(e);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, faultExceptionEncountered);
            }
        }

        /// <summary>
        /// Returns an value indicating whether Copy, Move, Merge operations can be performed through a batch update on a term base.
        /// </summary>
        /// <param name="bstr_cookie">The cookie identifying the session and the user</param>
        /// <returns><b>true</b> if the current user can perform batch updates</returns>
        /// <remarks>
        /// Possible Errors:
        /// - Error number: 401, Description: User is not authorized to execute this request.
        /// - Error number:  4017, Description: 'bstr_cookie' is not a valid session cookie.
        /// </remarks>
        public override bool TermbaseCanBatchOperations(string bstr_cookie)
        {
            // Same pattern as TermbaseCanCopyEntry, but this one answers for copy, move and merge
            // batch operations together.
            ITerminologyConnectionProvider proxy = null;
            bool faultExceptionEncountered = false;

            try
            {
                ServerConnector.CallCounter++;
                proxy = GetProxy();
                return proxy.TermbaseCanBatchOperations(bstr_cookie);
            }
            catch (FaultException<ServiceError> ex)
            {
                Exception mtException = ProcessServiceException(ex);
                faultExceptionEncountered = this.ProcessException(mtException);
                throw mtException;
            }
            catch (FaultException ex)
            {
                Exception mtException = ProcessServiceException(ex);
                faultExceptionEncountered = this.ProcessException(mtException);
                throw mtException;
            }
            catch (Exception e)
            {
                faultExceptionEncountered = this.ProcessException(e);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, faultExceptionEncountered);
            }
        }

        /// <summary>
        /// Overrides the Groupshare2015 value inherited from ServerConnector2015, so callers
        /// branching on ServerVersion see this connector as 2017.
        /// </summary>
        public override EServerVersion ServerVersion => EServerVersion.Groupshare2017;
    }
}
