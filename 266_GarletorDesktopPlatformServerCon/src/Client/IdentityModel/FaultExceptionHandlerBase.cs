/*
 * Turns a WCF fault that carries a ServiceError back into a local exception of the type named by
 * the fault's assembly-qualified name. It first resolves the type by name, and failing that by
 * loading its assembly. It then builds the exception from the fault message, adding the error code
 * for COMException. Any failure along the way yields a plain Exception with the fault message.
 * Faults without a ServiceError detail are returned unchanged.
 */
using System.Net.Http;
using System.ServiceModel;
using System.Collections;
using System.Runtime.InteropServices;
using Garletor.Enterprise2.Platform.Contracts.Communication;
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
    public abstract class FaultExceptionHandlerBase
    {
        protected virtual Exception ProcessServiceException(FaultException<ServiceError> ex)
        {
            Exception newEx = null;
            Type exceptionType = null;

            try
            {
                exceptionType = Type.GetType(ex.Detail.AssemblyQualifiedName);
            }
            catch (Exception)
            {
                string[] exTypeSplit = ex.Detail.AssemblyQualifiedName.Split(',');
                exceptionType = Type.GetType(exTypeSplit[0] + "," + exTypeSplit[1]);
            }

            if (exceptionType == null)
            {
                // try to load the assembly first
                string assemblyName = ex.Detail.AssemblyQualifiedName.Substring(ex.Detail.AssemblyQualifiedName.IndexOf(',') + 1).TrimStart();
                AssemblyName asmName = new AssemblyName(assemblyName);
                string[] exTypeSplit = ex.Detail.AssemblyQualifiedName.Split(',');
                try
                {
                    Assembly asm = Assembly.Load(asmName.FullName);
                    exceptionType = asm.GetType(exTypeSplit[0]);
                }
                catch (Exception)
                {
                    // The assembly cannot be loaded, so the original type is unrecoverable.
                    newEx = new Exception(ex.Message);
                    return newEx;
                }
                     
            }

            try
            {
                // COMException is rebuilt with the message and the ErrorCode as its HRESULT.
                if (exceptionType == typeof(COMException))
                {
                    newEx = Activator.CreateInstance(exceptionType, new object[] { ex.Message, ex.Detail.ErrorCode }) as Exception;
                }
                else if (exceptionType != null && typeof(Exception).IsAssignableFrom(exceptionType) && !exceptionType.IsAbstract)
                {

                    var ctor = FindPreferredConstructor(exceptionType.GetConstructors());
                    if (ctor != null)
                    {
                        newEx = ctor.Invoke(new object[] { ex.Message }) as Exception;
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // If the type is not a concrete Exception, has no single-string constructor, or
                // construction throws, newEx is still null here and falls back to a plain
                // Exception.
                if (newEx == null)
                {
                    newEx = new Exception(ex.Message);
                }
            }

            return newEx;
        }
        /// <summary>
        /// Picks the first constructor, in GetConstructors order, whose only parameter is a string;
        /// returns null if there is none.
        /// </summary>
        private static  ConstructorInfo FindPreferredConstructor(IEnumerable<ConstructorInfo> constructors)
        {
            if (constructors == null) return null;

            return constructors.Select(ci => {
                    return new { ci, parameters = ci.GetParameters() };
                })
                .Where(a => {
                    return a.parameters != null && a.parameters.Length == 1 && a.parameters[0].ParameterType == typeof(string);
                })
                .Select(a => a.ci)
                .FirstOrDefault();
        }

        protected virtual Exception ProcessServiceException(FaultException ex)
        {
            return ex;
        }
    }
}
