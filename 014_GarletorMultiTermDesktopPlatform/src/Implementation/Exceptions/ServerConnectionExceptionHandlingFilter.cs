/*
 * Turns WCF and network failures into user-facing messages from StringResources, or null when no
 * check matches. A top-level EndpointNotFoundException is handled first and always yields a
 * message, refined by its direct inner SocketException or WebException. Otherwise
 * EvaluateException walks the inner-exception chain for FaultException, ProtocolException,
 * SecurityAccessDeniedException and CommunicationException in that order. Only after that do two
 * more chain walks look at WebException statuses and SocketException codes, so the order of checks
 * decides which message wins.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Security;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Exceptions
{
    [ExceptionDisplayFilter(Id = "ServerConnectionExceptionHandlingFilter", Name = "ServerConnectionExceptionHandlingFilter_ExtensionName")]
    internal class ServerConnectionExceptionHandlingFilter : IExceptionDisplayFilter
    {
        /// <summary>
        /// Only the outermost exception is tested for EndpointNotFoundException. One wrapped deeper
        /// in the chain falls through to the CommunicationException check below, since it derives
        /// from that type.
        /// </summary>
        public ExceptionDisplayInfo GetExceptionInfo(Exception ex)
        {
            // If bad port or bad address
            if (ex is EndpointNotFoundException endpointNotFoundException)
            {
                // Only the direct inner exception is inspected here. Other socket error codes, or
                // exceptions nested further down, end at the generic endpoint message.
                if (endpointNotFoundException.InnerException is SocketException socketException)
                {
                    if (socketException.SocketErrorCode == SocketError.HostNotFound)
                    {
                        return new ExceptionDisplayInfo(StringResources.ServerConnectionException_ServerNameOtherSetting, true);
                    }
                    if (socketException.SocketErrorCode == SocketError.ConnectionRefused)
                    {
                        return new ExceptionDisplayInfo(StringResources.ServerConnectionException_PortNumberOtherSetting, true);
                    }
                }

                // This is caused by bad port/bad address on the proxy
                if (endpointNotFoundException.InnerException is WebException webException)
                {
                    if (webException.Status == WebExceptionStatus.ConnectFailure)
                    {
                        return new ExceptionDisplayInfo(StringResources.WebExceptionDisplayFilter_ServerNotResponding, true);
                    }
                }
                
                // Not able to connect to the endpoint address using any binding (bad port/bad address)
                return new ExceptionDisplayInfo(StringResources.WcfExceptionDisplayFilter_EndpointNotFoundException, true);
            }

            // Server: Bad account
            ExceptionDisplayInfo exceptionDisplayInfo;
            // FaultException, ProtocolException and SecurityAccessDeniedException all derive from
            // CommunicationException, so they must be tested before it, or its generic message
            // would hide them. Each test scans the whole chain, so type order beats depth: an
            // outer ProtocolException wrapping a FaultException takes this branch. That branch
            // shows ex.Message, the outermost text, and passes false for details.
            exceptionDisplayInfo = EvaluateException(ex, typeof(FaultException), ex.Message, false);
            if (exceptionDisplayInfo != null)
            {
                return exceptionDisplayInfo;
            }

            // Server: Another app is blocking the port; valid random port but not the one the server is listening to
            exceptionDisplayInfo = EvaluateException(ex, typeof(ProtocolException), StringResources.ServerConnectionException_ConnectionProtocol, true);
            if (exceptionDisplayInfo != null)
            {
                return exceptionDisplayInfo;
            }

            // Consider this generic fault for bad certificate or other reason
            exceptionDisplayInfo = 
                EvaluateException(ex, typeof(SecurityAccessDeniedException), StringResources.ServerConnectionException_SecurityAccessDenied, true);
            if (exceptionDisplayInfo != null)
            {
                return exceptionDisplayInfo;
            }

            // Not able to communicate with the endpoint
            exceptionDisplayInfo = EvaluateException(ex, typeof(CommunicationException), StringResources.ServerConnectionException_ConnectionCommunications, true);
            if (exceptionDisplayInfo != null)
            {
                return exceptionDisplayInfo;
            }

            // Bad port number or address
            Exception internalException = ex;
            // Reached only when no exception in the chain is a CommunicationException. Each step
            // inspects the current exception's InnerException, not the exception itself, so a
            // WebException at the top of the chain is not matched here.
            while (internalException != null)
            {
                if (internalException.InnerException is WebException internalWebException)
                {
                    if (internalWebException.Status == WebExceptionStatus.ProtocolError)
                    {
                        return new ExceptionDisplayInfo(StringResources.ServerConnectionException_ConnectionProtocolPortOther, true);
                    }
                    if (internalWebException.Status == WebExceptionStatus.ServerProtocolViolation)
                    {
                        return new ExceptionDisplayInfo(StringResources.ServerConnectionException_ConnectionProtocolViolation, true);
                    }
                }
                
                internalException = internalException.InnerException;
            }
            
            // Bad address causing socket error
            internalException = ex;
            // Unlike the loop above, this one tests each exception itself, including ex. Only
            // HostNotFound, ConnectionRefused and TimedOut produce a message; other codes keep
            // walking.
            while (internalException != null)
            {
                if (internalException is SocketException socketException)
                {
                    if (socketException.SocketErrorCode == SocketError.HostNotFound)
                    {
                        return new ExceptionDisplayInfo(StringResources.ServerConnectionException_SocketError_HostNotFound, true);
                    }
                    if (socketException.SocketErrorCode == SocketError.ConnectionRefused)
                    {
                        return new ExceptionDisplayInfo(StringResources.ServerConnectionException_SocketError_ConnectionRefused, true);
                    }
                    if (socketException.SocketErrorCode == SocketError.TimedOut)
                    {
                        return new ExceptionDisplayInfo(StringResources.ServerConnectionException_SocketError_TimedOut, true);
                    }
                }
                
                internalException = internalException.InnerException;
            }
            return null;
        }

        /// <summary>
        /// Walks ex, then each InnerException until null, and returns display info for the first
        /// exception whose type is exceptionType or derives from it. Null means no match anywhere
        /// in the chain.
        /// </summary>
        private ExceptionDisplayInfo EvaluateException(Exception ex, Type exceptionType, string message, bool showExceptionDetail)
        {
            Exception exception = ex;
            while (exception != null)
            {
                Type exType = exception.GetType();
                if (exceptionType.IsAssignableFrom(exType))
                {
                    return new ExceptionDisplayInfo(message, showExceptionDetail);
                }
                exception = exception.InnerException;
            }
            return null;
        }
    }
}
