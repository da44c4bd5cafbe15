using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Reflection;

namespace Garletor.ProjectApi.Reporting.XmlReporting
{
	/// <summary>
	/// Static helpers for report rendering: XSLT transform, MHT packing, entity encoding, UTF-8
	/// conversion and temp file creation.
	/// </summary>
	public class Helper
	{
		/// <summary>
		/// Serialises temp file name selection and creation so two callers cannot both pick the
		/// same free name.
		/// </summary>
		private static readonly object syncObject = new object();
		private static readonly Random rnd = new Random(DateTime.Now.Millisecond);
 
		public Helper() 
		{
		}

		/// <summary>
		/// Gets the format in which the report renderer displays a report (MHT).
		/// </summary>
		public static ReportFormat ReportDisplayFormat
		{
			get
			{
				return MhtReportRenderer.MHTFORMAT;
			}
		}

		/// <summary>
		/// This method transforms the provided Xml using the specified ReportDefinition.
		/// </summary>
		/// <exception cref="System.Exception">Error loading stylesheet</exception>
		public static byte[] Transform(string xml, ReportDefinition reportDefinition, bool useExternalResources, Assembly resourceAssembly)
		{
			// Decodes the definition bytes as UTF-8; a null definition or null Data fails here,
			// before any other check.
			string stylesheet = DataToString(reportDefinition.Data);

			// Without a resource assembly nothing is transformed and the caller gets null, not an
			// empty array.
			if (resourceAssembly == null) 
			{
				return null;
			}

			// Passing true enables XSLT debugging for the compiled stylesheet.
			XslCompiledTransform xslTransform = new XslCompiledTransform(true);
			XmlDocument xsltDoc = new XmlDocument();

			if (stylesheet == null || stylesheet.Length == 0)
				throw (new ApplicationException("Error loading stylesheet: stylesheet is empty."));
				
			try
			{
				xsltDoc.LoadXml(stylesheet);
			}
			catch (Exception ex)
			{
				throw (new ApplicationException("Error loading stylesheet.", ex));
			}

			XmlNamespaceManager nsmgr = new XmlNamespaceManager(xsltDoc.NameTable);
			nsmgr.AddNamespace("xsl", "http://www.w3.org/1999/XSL/Transform");

			xslTransform.Load(xsltDoc, XsltSettings.Default, null);
			
			StreamWriter output = new StreamWriter(new MemoryStream(), Encoding.UTF8);

			XsltArgumentList xslArg = new XsltArgumentList();
			// The stylesheet sees this as the top-level parameter UseExternalResources with no
			// namespace.
			xslArg.AddParam("UseExternalResources", "", useExternalResources);
			xslArg.AddExtensionObject("urn:XmlReporting", new DefaultXslExtension(resourceAssembly));

			// Configured extension objects are added after the default one, so a configured key
			// equal to "urn:XmlReporting" makes AddExtensionObject throw.
			Hashtable extObjects = Garletor.ProjectApi.Reporting.XmlReporting.XmlReportRendererConfiguration.Instance.XslExtensionObjects;
			foreach (string key in extObjects.Keys)
			{
				xslArg.AddExtensionObject(key, extObjects[key]);
			}

			XmlTextReader xmlReader = new XmlTextReader(new StringReader(xml));
			// Clearing the resolver stops the input XML from loading external DTDs or entities.
			xmlReader.XmlResolver = null;
			xslTransform.Transform(xmlReader, xslArg, output);

			// read from begining of stream
			output.BaseStream.Seek(0, SeekOrigin.Begin);
			// The buffer holds the whole stream, including any UTF-8 byte order mark the writer
			// emitted.
			byte[] bts = new byte[(output.BaseStream.Length)];
			int j = output.BaseStream.Read(bts, 0, bts.Length);
			return bts;
		}

		/// <summary>
		/// Creates an MHT document from the specified html contents
		/// </summary>
		/// <param name="html">byte[] of html document</param>
		/// <param name="htmlEncoding">encoding of the specified byte[]</param>
		/// <returns>byte[] MHT document</returns>
		public static byte[] ConvertToMht(byte[] html, Encoding htmlEncoding)
		{
			// Needs the CDO.Message COM class registered on the machine; every later call on it is
			// late-bound through reflection.
			object msg = Activator.CreateInstance(Type.GetTypeFromProgID("CDO.Message"));
			
			string filename = null;

			try
			{
				filename = GetTempFile("html");

				// write the html to file
				using (FileStream fs = File.OpenWrite(filename))
				{
					fs.Write(html, 0, html.Length);
				}

				// set CDO.Message properties
				msg.GetType().InvokeMember("MimeFormatted", BindingFlags.SetProperty, null, msg, new object[] { true });
				msg.GetType().InvokeMember("AutoGenerateTextBody", BindingFlags.SetProperty, null, msg, new object[] { false });

				// create mhtml body from file
				string url = "file://" + filename;
				// CDO reads the HTML back from the temp file through this file URL, so the file
				// must be written and closed first.
				msg.GetType().InvokeMember("CreateMHTMLBody", BindingFlags.InvokeMethod, null, msg, new object[] { url, 0, "", "" });

				// retrieve mhtml contents
				object stream = msg.GetType().InvokeMember("GetStream", BindingFlags.InvokeMethod, null, msg, new object[] { }); 

				// pump out the correct encoding
				// this will let us convert it back later to a string
				stream.GetType().InvokeMember("Charset", BindingFlags.SetProperty, null, stream, new object[] { htmlEncoding.BodyName });
				
				// re-get the charset
				string htmlEncodingBody = (string)stream.GetType().InvokeMember("Charset", BindingFlags.GetProperty, null, stream, new object[] { });
				// Uses the charset CDO actually reports, which may differ from the one requested.
				Encoding mhtEncoding = Encoding.GetEncoding(htmlEncodingBody);

				// get size
				int size = (int)stream.GetType().InvokeMember("Size", BindingFlags.GetProperty, null, stream, new object[] { });

				// read into buffer
				string mhtml = (string)stream.GetType().InvokeMember("ReadText", BindingFlags.InvokeMethod, null, stream, new object[] { size });

				// close stream
				stream.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, stream, new object[] { });

				// write out HEADER + BODY(MHTML)
				byte[] head = mhtEncoding.GetPreamble();
				// The result is the encoding preamble followed by the body; for UTF-8 that is 3
				// BOM bytes, then the text.
				byte[] body = mhtEncoding.GetBytes(mhtml);
				byte[] mht = new byte[head.Length + body.Length];
				head.CopyTo(mht, 0);
				body.CopyTo(mht, head.Length);
 
				return mht;
			}
			finally
			{
				if (filename != null)
				{
					try
					{
						// Deletion failures are ignored so they never hide the result or the
						// original exception.
						File.Delete(filename);
					}
					catch { }
				}
			}
		}

		/// <summary>
		/// Transforms a string of html encoded with a Unicode format, like Unicode, Unicode (UTF-32), utf-8, etc.
		/// Into an encoded version that is capable of supporting 
		/// Unicode by mapping any non-ascii characters to html entities.
		/// </summary>
		/// <param name="html">html string to convert</param>
		/// <returns>converted html string</returns>
		public static string ConvertUnicodeToHtmlEntities(string html)
		{
			// Capacity is a guess at twice the input length; entities make the output longer than
			// the input.
			StringBuilder converted = new StringBuilder(html.Length * 2);

			StringBuilder sb = new StringBuilder();

			foreach (char c in html.ToCharArray())
			{
				// if it's a high char (save the character)
				if (c > 127)
				{
					sb.Append(c);
				}
				else
				{
					if (sb.Length > 0)
					{
						converted.Append(EncodeHighChars(sb.ToString()));
						sb.Remove(0, sb.Length);
					}
					
					converted.Append(c);
				}
			}
			// Flushes a run that ends the string.
			if (sb.Length > 0)
			{
				converted.Append(EncodeHighChars(sb.ToString()));
			}
			return converted.ToString();
		}

		private static string EncodeHighChars(string s)
		{
			StringBuilder encoded = new StringBuilder(s.Length * 8);
			for (int i = 0; i < s.Length; i++)
			{
				if (char.IsHighSurrogate(s, i) && i + 1 < s.Length && char.IsLowSurrogate(s, i + 1))
				{
					encoded.Append("&#").Append(char.ConvertToUtf32(s, i)).Append(';');
					i++;
				}
				else
				{
					encoded.Append("&#").Append((int)s[i]).Append(';');
				}
			}
			return encoded.ToString();
		}

		public static string DataToString(byte[] data)
		{ 
			return Encoding.UTF8.GetString(data);
		}

		public static byte[] StringToData(string s)
		{ 
			return Encoding.UTF8.GetBytes(s);
		}

		/// <summary>
		/// A null definition passes; only a definition without inline Data is rejected.
		/// </summary>
		public static void CheckDefinition(ReportDefinition definition)
		{
			if (definition != null && definition.Data == null)
				throw (new Exception("Invalid report definition: this engine does not support specifying a report definition using a uri."));
		}

		/// <summary>
		/// Creates a temp file and returns the name of the file.
		/// </summary>
		public static string GetTempFile(string extension)
		{
			string name = "temp";
			string retVal = null;

			// altough this seems like a potential infinite loop, it will always be succeed.  .net is guaranteed
			// to have at least 2 ^ 31 temp file names before it wraps back.
			// So, basically it can't hit this loop infinitely.
			lock(syncObject)
			{
				string tempfile;

				do
				{
					// Random.Next gives 0 to 2147483646, e.g. "temp123456789.html" in the user's
					// temp folder.
					tempfile = Path.Combine(Path.GetTempPath(), name + rnd.Next().ToString() + "." + extension);
					retVal = tempfile;
				} 
				while(File.Exists(tempfile));

				// Creating the empty file while still locked reserves the name before the lock is
				// released.
				FileStream fs = File.Create(retVal);
				fs.Close();	

			}

			return retVal;
		}
	}
}
