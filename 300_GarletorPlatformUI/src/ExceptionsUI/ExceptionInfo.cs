/*
 * Builds the XML body of an error report from an exception and details about the machine it ran
 * on. WriteExceptionInfo opens one element and writes the message. It then builds an
 * ExceptionInfo, whose constructor records the exception's type, message and simple public
 * properties, and does the same for each inner exception. WriteErrorInfo writes that tree with
 * each inner exception nested inside its parent, and WriteEnvironmentInfo adds OS, user, runtime
 * and memory values. When one environment value or property can't be read, the code swallows the
 * error and leaves out only that item, so the report is still written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Management;
using System.Reflection;
using System.Xml;

namespace Garletor.Platform.UI.ExceptionsUI
{
	internal class ExceptionInfo
	{
		private readonly Exception _exception;

		/// <summary>
		/// Writes one GARLETORErrorDetails element; the caller owns the writer and any enclosing
		/// document.
		/// </summary>
		public static void WriteExceptionInfo(XmlWriter w, string message, Exception exception)
		{
			w.WriteStartElement("GARLETORErrorDetails");
			// The time attribute is the local time at which the report is written.
			w.WriteAttributeString("time", DateTime.Now.ToString());

			WriteElement(w, "ErrorMessage", message);

			var exceptionInfo = new ExceptionInfo(exception);
			// The constructor captures the whole inner-exception chain before any of it is
			// written.
			WriteErrorInfo(w, "Exception", exceptionInfo);

			WriteEnvironmentInfo(w);

			w.WriteEndElement();
		}

		private static void WriteErrorInfo(XmlWriter w, string elementName, ExceptionInfo ex)
		{
			w.WriteStartElement(elementName);

			// Entries appear in the order they were collected: Type, then ExceptionMessage, then
			// the reflected properties.
			foreach (var property in ex.Properties)
			{
				w.WriteStartElement(property.Key);
				w.WriteString(property.Value);
				w.WriteEndElement();
			}

			w.WriteStartElement("StackTrace");
			// CDATA lets the multi-line trace text keep characters such as angle brackets as they
			// are.
			w.WriteCData(ex.StackTrace);
			w.WriteEndElement();

			if (ex.InnerExceptionInfo != null)
			{
				// Each inner exception is written inside its parent's element, so the XML nests as
				// deep as the exception chain.
				WriteErrorInfo(w, "InnerException", ex.InnerExceptionInfo);
			}
			w.WriteEndElement();
		}

		private static void WriteEnvironmentInfo(XmlWriter w)
		{
			w.WriteStartElement("Environment");

			WriteElement(w, "ProductName", "Drarovex Studio");
			WriteElement(w, "ProductVersion", System.Windows.Forms.Application.ProductVersion);

			var entryAssemblyFileVersion = GetEntryAssemblyFileVersion();
			// A missing file version is written as an empty element.
			WriteElement(w, "EntryAssemblyFileVersion", entryAssemblyFileVersion ?? "");

			// Each WMI value comes from a separate query, so a failure drops only that one
			// element.
			WriteWmiInfo(w, "OperatingSystem", "Caption",      "Win32_OperatingSystem");
			WriteWmiInfo(w, "ServicePack",     "CSDVersion",   "Win32_OperatingSystem");
			WriteWmiInfo(w, "OperatingSystemLanguage", "OSLanguage", "Win32_OperatingSystem");
			WriteWmiInfo(w, "CodePage",        "CodeSet",      "Win32_OperatingSystem");
			// If reading the user name throws, the LoggedOnUser element is left out completely.
			try
			{
				WriteElement(w, "LoggedOnUser", Environment.UserDomainName + "\\" + Environment.UserName);
			}
			catch
			{}
			WriteElement(w, "DotNetFrameWork", Environment.Version.ToString());
			WriteElement(w, "ComputerName",    System.Windows.Forms.SystemInformation.ComputerName);
			WriteElement(w, "ConnectedToNetwork", System.Windows.Forms.SystemInformation.Network.ToString());
			WriteWmiInfo(w, "PhysicalMemory",  "TotalPhysicalMemory", "Win32_ComputerSystem");
			w.WriteEndElement();
		}

		private static string GetEntryAssemblyFileVersion()
		{
			var asm = Assembly.GetEntryAssembly();
			if (asm != null && asm.Location != null)
			{
				try
				{
					var versionInfo = FileVersionInfo.GetVersionInfo(asm.Location);
					return versionInfo.FileVersion;
				}
				catch (Exception)
				{
					return null;
				}
			}
			return null;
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
				var searcher = new ManagementObjectSearcher("SELECT " + propertyName + " FROM " + objectName);
				var managementObjectCollection = searcher.Get();
				var managementObjectEnumerator = managementObjectCollection.GetEnumerator();
				// Only the first object returned is used; when there are no results or no
				// properties, nothing is written.
				if (managementObjectEnumerator.MoveNext() &&
					managementObjectEnumerator.Current.Properties.Count > 0)
				{
					var obj = (ManagementObject)managementObjectEnumerator.Current;
					var property = obj.Properties[propertyName];
					// UInt64 values are treated as byte counts and converted to whole megabytes,
					// for example 17179869184 / 1048576 = 16384 MB.
					if (property.Type == CimType.UInt64)
					{
						WriteElement(w, name, Convert.ToInt64(property.Value) / (1024 * 1024) + " MB");
					}
					else
					{
						// A null value is written as the literal text NULL.
						WriteElement(w, name, property.Value == null ? "NULL" : property.Value.ToString());
					}
				}
			}
			catch (Exception)
			{}
		}

		public ExceptionInfo(Exception exception)
		{
			_exception = exception;
			CollectProperties();
			// The chain is walked by recursion, one ExceptionInfo for each inner exception.
			if (_exception.InnerException != null)
			{
				InnerExceptionInfo = new ExceptionInfo(_exception.InnerException);
			}
		}

		private void CollectProperties()
		{
			Properties = new List<KeyValuePair<string, string>>();

			AddProperty("Type", _exception.GetType().AssemblyQualifiedName);
			AddProperty("ExceptionMessage", _exception.Message);

			// This lists public properties, including inherited ones; on a base Exception,
			// HelpLink, Source and HResult get through the filter.
			foreach (var property in _exception.GetType().GetProperties())
			{
				if (ShouldIncludeProperty(property))
				{
					// An error while reading or converting a value skips only that property.
					try
					{
						var converter = TypeDescriptor.GetConverter(property.PropertyType);
						if (converter.CanConvertTo(typeof(string)))
						{
							AddProperty(property.Name, converter.ConvertToString(property.GetValue(_exception, null)));
						}
					}
					catch
					{}
				}
			}
		}

		private bool ShouldIncludeProperty(System.Reflection.PropertyInfo property)
		{
			// StackTrace processed separately
			if ((property.Name == "Message") ||
				(property.Name == "StackTrace"))
			{
				return false;
			}
			// Complex properties such as Data, InnerException and TargetSite are left out because
			// they are not primitives, strings or enums.
			return (property.PropertyType.IsPrimitive) ||
				   (property.PropertyType == typeof(string)) ||
				   (property.PropertyType.IsEnum);
		}

		private void AddProperty(string name, string value)
		{
			Properties.Add(new KeyValuePair<string, string>(name, value));
		}

		public string Message => _exception.Message;

		public string[] StackTraceFrames
		{
			get
			{
				var stackTrace = _exception.StackTrace ?? string.Empty;
				// A null stack trace gives an array holding one empty string.
				return stackTrace.Split(new[] { '\r', '\n' });
			}
		}

		public string StackTrace => _exception.StackTrace;

		public List<KeyValuePair<string, string>> Properties { get; private set; }

		public ExceptionInfo InnerExceptionInfo { get; }
	}
}
