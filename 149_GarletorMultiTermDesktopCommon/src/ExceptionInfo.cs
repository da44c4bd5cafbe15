/*
 * Turns an exception and its inner exceptions into a linked chain of ExceptionInfo objects. Each
 * one holds its exception's type name, its readable public properties as string pairs, and its
 * stack trace. The constructor builds the chain eagerly by recursing down InnerException. The
 * details control reads the chain to build its tree. WriteExceptionInfo turns it into an XML
 * report and adds system facts from Application, Environment, SystemInformation and WMI queries,
 * and failures while reading properties, the user name or WMI data are swallowed so a report is
 * still produced.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;
using System.Diagnostics;
using System.Reflection;

namespace Garletor.MultiTerm.Desktop.Common
{
    internal class ExceptionInfo
    {
        private Exception _exception;
        /// <summary>
        /// Name/value pairs in collection order: the "Type" entry first, then reflected properties,
        /// with values already converted to strings.
        /// </summary>
        private List<KeyValuePair<string, string>> _properties;
        /// <summary>
        /// Wrapper for InnerException, or null at the end of the chain.
        /// </summary>
        private ExceptionInfo _innerExceptionInfo;
        
        /// <summary>
        /// Writes a GARLETORErrorDetails root containing ErrorMessage, then an Exception element
        /// with its InnerException elements nested inside, then Environment. The time attribute
        /// uses the current culture's format.
        /// </summary>
        public static void WriteExceptionInfo(XmlWriter w, String message, Exception exception)
        {
            w.WriteStartElement("GARLETORErrorDetails");
            w.WriteAttributeString("time", System.DateTime.Now.ToString());
            WriteElement(w, "ErrorMessage", message);
            // The whole inner-exception chain is wrapped here before any of it is written.
            ExceptionInfo ex = new ExceptionInfo(exception);
            WriteErrorInfo(w, "Exception", ex);
            WriteEnvironmentInfo(w);
            w.WriteEndElement();
        }

        private static void WriteErrorInfo(XmlWriter w, string elementName, ExceptionInfo ex)
        {
            w.WriteStartElement(elementName);
            foreach (KeyValuePair<string, string> ov in ex.Properties)
            {
                // Property names become element names, which relies on them being valid XML names;
                // reflected property names and "Type" are.
                w.WriteStartElement(ov.Key);
                w.WriteString(ov.Value);
                w.WriteEndElement();
            }
            w.WriteStartElement("StackTrace");
            w.WriteCData(ex.StackTrace);
            w.WriteEndElement();

            // write inner exception details (if any
            if (ex.InnerExceptionInfo != null)
            {
                // The nested call writes the inner exception inside this element, because the end
                // element below is written only after it returns. The depth of nesting therefore
                // equals the length of the chain.
                WriteErrorInfo(w, "InnerException", ex.InnerExceptionInfo);
            }
            w.WriteEndElement();
        }

        private static void WriteEnvironmentInfo(XmlWriter w)
        {
            w.WriteStartElement("Environment");
            WriteElement(w, "ProductName", System.Windows.Forms.Application.ProductName);
            WriteElement(w, "ProductVersion", System.Windows.Forms.Application.ProductVersion);
            string entryAssemblyFileVersion = GetEntryAssemblyFileVersion();
            WriteElement(w, "EntryAssemblyFileVersion", entryAssemblyFileVersion != null ? entryAssemblyFileVersion : "");
            // Each WMI value is a separate query; one that fails or returns nothing simply leaves
            // its element out.
            WriteWmiInfo(w, "OperatingSystem", "Caption", "Win32_OperatingSystem");
            WriteWmiInfo(w, "ServicePack", "CSDVersion", "Win32_OperatingSystem");
            WriteWmiInfo(w, "OperatingSystemLanguage", "OSLanguage", "Win32_OperatingSystem");
            WriteWmiInfo(w, "CodePage", "CodeSet", "Win32_OperatingSystem");

            try
            {
                // Both names are read before WriteElement starts the element, so a failure here
                // leaves no partial element behind.
                WriteElement(w, "LoggedOnUser", Environment.UserDomainName + "\\" + Environment.UserName);
            }
            catch { }

            WriteElement(w, "DotNetFrameWork", Environment.Version.ToString());

            WriteElement(w, "ComputerName", SystemInformation.ComputerName);
            // SystemInformation.Network is a bool, so this is written as "True" or "False".
            WriteElement(w, "ConnectedToNetwork", SystemInformation.Network.ToString());
            WriteWmiInfo(w, "PhysicalMemory", "TotalPhysicalMemory", "Win32_ComputerSystem");
            w.WriteEndElement();
        }

        private static string GetEntryAssemblyFileVersion()
        {
            // GetEntryAssembly can return null when there is no managed entry point. Null is then
            // returned, as it is for a failed version lookup, and the caller writes it as an empty
            // string.
            Assembly entryAssembly = Assembly.GetEntryAssembly();
            string entryAssemblyFileVersion;
            if (entryAssembly != null && entryAssembly.Location != null)
            {
                try
                {
                    FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(entryAssembly.Location);
                    entryAssemblyFileVersion = fileVersion.FileVersion;
                }
                catch (Exception)
                {
                    entryAssemblyFileVersion = null;
                }
            }
            else
            {
                return null;
            }
            return entryAssemblyFileVersion;
        }

        private static void WriteElement(XmlWriter w, string name, string text)
        {
            w.WriteStartElement(name);
            w.WriteString(text);
            w.WriteEndElement();
        }

        private static void WriteWmiInfo(XmlWriter w, string name, string propertyName, string objectName)
        {
            try
            {
                // Property and class names are fixed strings from WriteEnvironmentInfo, giving
                // queries such as SELECT Caption FROM Win32_OperatingSystem.
                string queryString = String.Format("SELECT {0} FROM {1}", propertyName, objectName);
                ManagementObjectSearcher s = new ManagementObjectSearcher(queryString);
                ManagementObjectCollection c = s.Get();
                ManagementObjectCollection.ManagementObjectEnumerator en = c.GetEnumerator();
                // assume there's just one result
                if (en.MoveNext() && en.Current.Properties.Count > 0)
                {
                    ManagementObject mo = (ManagementObject)en.Current;
                    PropertyData p = mo.Properties[propertyName];

                    // UInt64 values are taken as byte counts and reduced to whole megabytes by
                    // integer division, so 8,589,934,592 bytes gives 8192 MB.
                    if (p.Type == System.Management.CimType.UInt64)
                    {
                        // convert MB
                        WriteElement(w, name, String.Format("{0} MB", Convert.ToInt64(p.Value) / (1024 * 1024)));
                    }
                    else
                    {
                        WriteElement(w, name, p.Value != null ? p.Value.ToString() : "NULL");
                    }
                }
            }
            catch (Exception)
            {
                //ignore wmi exceptions: we cannot recover from them and we are 
                //not interested in them
                //if they occurred, we can just move on with the report
            }
        }
        
        public ExceptionInfo(Exception exception)
        {
            _exception = exception;
            CollectProperties();
            // Requires a non-null exception, since CollectProperties calls GetType on it.
            // Recursion continues until an exception has no InnerException.
            if (_exception.InnerException != null)
            {
                _innerExceptionInfo = new ExceptionInfo(_exception.InnerException);
            }            
        }
        
        private void CollectProperties()
        {
            _properties = new List<KeyValuePair<string, string>>();
            CollectStandardProperties();

            // get primitive properties and their values
            foreach (PropertyInfo prop in _exception.GetType().GetProperties())
            {
                if (ShouldIncludeProperty(prop))
                {
                    try
                    {
                        // Each property that passes the filter is converted with its
                        // TypeDescriptor converter, and a getter or conversion that throws only
                        // drops that one property. Message is a string property, so it also shows
                        // up as a property row besides being the node text.
                        TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(prop.PropertyType);
                        if (converter.CanConvertTo(typeof(string)))
                        {
                            AddProperty(prop.Name, converter.ConvertToString(prop.GetValue(_exception, null)));
                        }
                    }
                    catch
                    {
                        // ignore all property exceptions - we're not interested
                    }
                }
            }
        }
        
        /// <summary>
        /// StackTrace is shown separately, so it is excluded here. Only primitive,
        /// string and enum properties are kept, which skips object-valued ones such as
        /// InnerException.
        /// </summary>
        private bool ShouldIncludeProperty(PropertyInfo property)
        {
            if (property.Name == "StackTrace")
            {
                return false;
            }
            return property.PropertyType.IsPrimitive || 
                property.PropertyType == typeof(string) ||
                property.PropertyType.IsEnum;            
        }
        
        private void CollectStandardProperties()
        {
            // The assembly-qualified name includes the assembly's name, version, culture and
            // public key token, not just the type name.
            AddProperty("Type", _exception.GetType().AssemblyQualifiedName);
        }
        
        private void AddProperty(string name, string value)
        {
            _properties.Add(new KeyValuePair<string, string>(name, value));
        }

        public string Message
        {
            get { return _exception.Message; }
        }
        
        public string[] StackTraceFrames
        {
            get
            {
                string st = _exception.StackTrace;
                if (st == null)
                {
                    st = String.Empty;
                }
                // A null trace becomes an empty string, which splits into one empty entry, and a
                // "\r\n" break yields an empty entry between frames.
                return st.Split(new char[] { '\r', '\n' });
            }
        }
        
        public string StackTrace
        {
            // Unlike StackTraceFrames, this can return null when no trace was captured.
            get { return _exception.StackTrace; }
        }

        public List<KeyValuePair<string, string>> Properties
        {
            // Returns the list itself, so callers see, and could change, the stored pairs.
            get { return _properties; }
        }
        
        public ExceptionInfo InnerExceptionInfo
        {
            get { return _innerExceptionInfo; }
        }
    }
}
