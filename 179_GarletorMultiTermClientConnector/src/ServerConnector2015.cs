using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.Enterprise2.Platform.Contracts.Communication;
using Garletor.MultiTerm.Core.Contracts;
using System;
using System.ServiceModel;

namespace Garletor.MultiTerm.Client.Connectors
{
    /// <summary>
    /// Connector for the 2015 server generation. Unlike the 2014 connector, the service path is
    /// supplied by the caller, so SERVICE_PATH is only a value callers may pass;
    /// ServerConnector2017 derives from this class and inherits every call defined here.
    /// </summary>
    public class ServerConnector2015 : ServerConnector
    {
        /// <summary>
        /// Service contract path.
        /// </summary>
        public const String SERVICE_PATH = "/MultiTerm/MultiTermService2015";

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerConnector2015"/> class.
        /// </summary>
        /// <param name="baseAddress">The base address of the service.</param>
        /// <param name="servicePath">The service path.</param>
        /// <param name="credentials">The user credentials.</param>
        /// <param name="useCompression">if set to <c>true</c> the connector will use SOAP compression.</param>
        public ServerConnector2015(String baseAddress, String servicePath, UserCredentials credentials, bool useCompression)
            : base(baseAddress, servicePath, credentials, useCompression)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerConnector2015"/> class.
        /// </summary>
        /// <param name="identityCache">The identity cache.</param>
        /// <param name="baseAddress">The base address of the service.</param>
        /// <param name="servicePath">The service path.</param>
        /// <param name="credentials">The user credentials.</param>
        /// <param name="useCompresion">if set to <c>true</c> the connector will use SOAP compression.</param>
        public ServerConnector2015(IdentityInfoCache identityCache, String baseAddress, String servicePath, UserCredentials credentials, bool useCompresion)
            : base(identityCache, baseAddress, servicePath, credentials, useCompresion)
        {
        }

        /// <summary>
        /// [should be deprecated as far as 2017]
        /// Method that provides information (as read-only, through a flag) if the entry in the specified termbase can be copied
        /// </summary>
        /// <param name="bstr_cookie">The cookie identifying the session and the user</param>
        /// <returns><b>true</b> if the current user is allowed to copy entries in the specified termbase</returns>
        /// <remarks>
        /// Possible Errors:
        /// - Error number: 401, Description: User is not authorized to execute this request.
        /// - Error number:  4017, Description: 'bstr_cookie' is not a valid session cookie.
        /// - Error number:  4053, Description: User is not authorized to copy entries in the specified termbase
        /// </remarks>
        public override bool TermbaseCanCopyEntry(String bstr_cookie)
        {
            // Kept null until GetProxy succeeds, so if GetProxy throws, the finally block passes
            // null to CleanupChannel instead of a half-created channel.
            ITerminologyConnectionProvider proxy = null;
            // Stays false unless a catch block records the failure; CleanupChannel relies on it to
            // tell a call that ended normally from one that failed, which decides how the channel
            // is released.
            bool faultExceptionEncountered = false;

            try
            {
                // The shared counter goes up before the proxy is requested, so it also counts
                // calls whose proxy could not be obtained.
                ServerConnector.CallCounter++;
                proxy = GetProxy();
                return proxy.TermbaseCanCopyEntry(bstr_cookie);
            }
            catch (FaultException<ServiceError> ex)
            {
                // Typed service faults are converted first so that ProcessException and the caller
                // both see the converted exception, not the raw WCF fault.
                Exception mtException = ProcessServiceException(ex);
                faultExceptionEncountered = this.ProcessException(mtException);
                throw mtException;
            }
            catch (FaultException ex)
            {
                // This catch must stay after the FaultException<ServiceError> one; the generic
                // fault type derives from FaultException, so swapping them would send typed faults
                // down this path.
                Exception mtException = ProcessServiceException(ex);
                faultExceptionEncountered = this.ProcessException(mtException);
                throw mtException;
            }
            catch (Exception e)
            {
                // Non-fault errors such as timeouts or communication failures are rethrown with
                // "throw;" to keep the original stack trace, while faults above are replaced by
                // the converted exception.
                faultExceptionEncountered = this.ProcessException(e);
                throw;
            }
            finally
            {
                // Runs on success and on every failure path; the "as" cast yields null when the
                // proxy was never obtained.
                CleanupChannel(proxy as ICommunicationObject, faultExceptionEncountered);
            }
        }

        /// <summary>
        /// Provides information if the entry in the specified termbase can be merged [should be depricated as far as 2017]
        /// </summary>
        /// <param name="bstr_cookie">The cookie identifying the session and the user</param>
        /// <returns><b>true</b> if the current user is allowed to merge entries in the specified termbase</returns>
        /// <remarks>
        /// Possible Errors:
        /// - Error number: 401, Description: User is not authorized to execute this request.
        /// - Error number:  4017, Description: 'bstr_cookie' is not a valid session cookie.
        /// - Error number:  4055, Description: User is not authorized to merge entries in the specified termbase
        /// </remarks>
        public override bool TermbaseCanMergeEntry(String bstr_cookie)
        {
            // Same proxy lifecycle as TermbaseCanCopyEntry: counter, proxy, call, fault
            // conversion, and cleanup in finally.
            ITerminologyConnectionProvider proxy = null;
            bool faultExceptionEncountered = false;

            try
            {
                ServerConnector.CallCounter++;
                proxy = GetProxy();
                return proxy.TermbaseCanMergeEntry(bstr_cookie);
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
        /// Removes the specified languages from the termbase
        /// </summary>
        /// <param name="Cookie">The cookie from a previous login</param>
        /// <param name="pLanguagesRemove">Language description XML containing the languages (and the translations) to be removed. The root element is 
        /// <b>&lt;MtLanguages&gt;</b>. In this element all Languages that should be removed are contained in <b>&lt;MtLanguage&gt;</b> elements. 
        /// Each <b>&lt;MtLanguage&gt;</b> element contains a <b>&lt;Attribs&gt;</b> element that in turn contains a <b>&lt;Name&gt;</b> element 
        /// with the name of the language that should be removed.
        /// </param>
        /// <remarks>
        /// <para>
        /// This method is used to remove languages (and their translations) from a <see cref="Termbase"/>.
        /// Out parameter <b>pLanguagesRemove</b> is used to signal errors that occurred while removing the specified languages.
        /// If no errors occurred, it is set to <b>Empty</b> string, otherwise it contains the list of not removed languages similar 
        /// to the one defined within <b>pLanguagesRemove</b> (in-parameter)</para>
        /// 
        /// Possible Errors:
        /// - Error number: 401, Description: User is not authorized to execute this request.
        /// - Error number: 4017, Description: 'Cookie' is not a valid session cookie.
        /// - Error number: 5013, Description: Failed to save admin definition file.
        /// - Error number: 5024, Description: Cannot remove the termbase source language.
        /// </remarks>
        public override void TermbaseLanguagesRemove(String Cookie, out String pLanguagesRemove)
        {
            // The out parameter is written only by the proxy call; if that call throws, nothing is
            // returned to the caller, so pLanguagesRemove is meaningful only on normal completion.
            ITerminologyConnectionProvider proxy = null;
            bool faultExceptionEncountered = false;

            try
            {
                ServerConnector.CallCounter++;
                proxy = GetProxy();
                proxy.TermbaseLanguagesRemove(Cookie, out pLanguagesRemove);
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
        /// This method resumes the list of users (<b>DisplayName</b> attributes) that are connected to the MultiTerm Server 
        /// [deprecated in favor of newer ServerGetTermbaseSessionsConnectionDetails]
        /// </summary>
        /// <param name="bstr_cookie">The cookie identifying the session and the user</param>
        /// <returns>A <b>DisplayName</b> attribute separated list of users</returns>
        /// <remarks>
        /// This method can be called with any session cookie, previously returned by method <see cref="ILoginProvider.Login"/>. The server does not 
        /// perform any additional validation of cookie <b>bstr_cookie</b>.
        /// Possible Errors:
        /// - Error number:  4017, Description: 'bstr_cookie' is not a valid session cookie.
        /// </remarks>
        public override string ServerGetConnectedUsers2(string bstr_cookie)
        {
            // Same call pattern as the other members; any session cookie from Login is accepted,
            // as the remarks note.
            ITerminologyConnectionProvider proxy = null;
            bool faultExceptionEncountered = false;

            try
            {
                ServerConnector.CallCounter++;
                proxy = GetProxy();
                return proxy.ServerGetConnectedUsers2(bstr_cookie);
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
        /// This method returns the content of an xml file, stored on the server
        /// </summary>
        /// <param name="bstr_cookie">The cookie identifying the session and the user</param>
        /// <param name="objectName">The objectName identfying the xml file to be retrieved. Currently <b>ApplicationColors</b> and <b>ToolTips</b> are supported.</param>
        /// <returns>The content of an xml file</returns>
        /// <remarks>
        /// Possible Errors:
        /// - Error number:  401 Description: User is not authorized to execute this request.
        /// - Error number: 4017, Description: 'bstr_cookie' is not a valid session cookie.
        /// </remarks>
        public override string ServerGetXmlFromResources(String bstr_cookie, String objectName)
        {
            // objectName goes to the server unchanged; the supported names listed in the summary
            // are not checked on the client.
            ITerminologyConnectionProvider proxy = null;
            bool faultExceptionEncountered = false;

            try
            {
                ServerConnector.CallCounter++;
                proxy = GetProxy();
                return proxy.ServerGetXmlFromResources(bstr_cookie, objectName);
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
        /// Gets the server version.
        /// </summary>
        /// <value>
        /// The server version.
        /// </value>
        public override EServerVersion ServerVersion => EServerVersion.Groupshare2015;
    }
}
