using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Xml.Xsl;

using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Core.Resources;

namespace Garletor.MultiTerm.Studio.Catalogue.ViewParts.Controls
{
	/// <summary>
	/// Builds the HTML shown for termbase statistics by filling placeholders in the XSLT and
	/// transforming the statistics XML.
	/// </summary>
	internal class XsltHelper
	{
		#region Private Fields

		private string _DefaultTermbaseIcon;

		#endregion			

		#region Constructor
		public XsltHelper()
		{
			string tempDir = Path.GetTempPath();
			// The default icon file in the temp folder is written once and reused while it exists.
			_DefaultTermbaseIcon = tempDir + "\\Multiterm.Studio.Default.Termbase_icon.ico";
		}
		#endregion

		#region Core

		/// <summary>
		/// Replaces #full_path# with the icon path and #splash# with an img tag. An empty icon path
		/// falls back to the default icon, and an empty splash path removes the placeholder.
		/// </summary>
		public string PrepareTransformation(string xslt, ITermbase termbase)
		{
			string ret = xslt;

			string iconPath = termbase.DownloadedCopyrightIcoPath;
			string splashPath = termbase.DownloadedCopyrightSplashPath;

			//use default icon if none specified
			if ("" == iconPath)
			{
				if (!File.Exists(_DefaultTermbaseIcon))
				{
					System.IO.FileStream fs = new System.IO.FileStream(_DefaultTermbaseIcon, System.IO.FileMode.Create);
					PluginResources.termbase_icon.Save(fs);
					fs.Close();
				}
				iconPath = _DefaultTermbaseIcon;
			}
			ret = ret.Replace("#full_path#", "file://" + iconPath);

			string imgSplash = "";
			if ("" != splashPath)
			{
				imgSplash = "<img src=\"file://" + splashPath + "\"/>";
			}
			ret = ret.Replace("#splash#", imgSplash);
			return ret;
		}


		/// <summary>
		/// Performs XML transformation using XSLT as template. 
		/// </summary>
		/// <param name="xml">XML to transform.</param>
		/// <param name="xslt">XSLT to apply.</param>
		/// <returns>String containing HTML generated after transformation.</returns>
		public string ApplyTransformation(string xml, string xslt)
		{
			XmlTextReader xsltReader = new XmlTextReader(new StringReader(xslt));
			// With no resolver, external entities and DTD references in the inputs are not
			// fetched.
			xsltReader.XmlResolver = null;
			XmlTextReader xmlReader = new XmlTextReader(new StringReader(xml));
			xmlReader.XmlResolver = null;
			XslCompiledTransform transformer = new XslCompiledTransform();
			transformer.Load(xsltReader);
			StringWriter writer = new StringWriter ();
			// The writer uses the stylesheet's own output settings, so its xsl:output method and
			// encoding apply.
			XmlWriter xslWriter = XmlWriter.Create(writer, transformer.OutputSettings);
			transformer.Transform(xmlReader, xslWriter);

			return writer.ToString();
		}


		/// <summary>
		/// Preapres termbase statistics info XML to be transformed by applying XSLT.
		/// Adds localized text for some termbase features (eg. RO).
		/// </summary>
		/// <param name="xml">Input XML with stats info.</param>
		/// <returns>Preapped XML</returns>
		public string TransformStatistics(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);

			ChangeYesNoText(doc, "/statistics/ro");
			ChangeYesNoText(doc, "/statistics/encrypted");

			// change license expiration date to the readable form
			XmlNode xn = doc.SelectSingleNode("/statistics/expiresondate");
			if (xn != null)
			{
				// The value is seconds since 1970-01-01, and 0 means no expiry. For example, 86400
				// gives 1970-01-02. Non-numeric text makes int.Parse throw.
				int elemcount = int.Parse(xn.InnerText);

				if (elemcount == 0)
				{
					xn.InnerText = "\u2014"; // em-dash
				}
				else
				{
					DateTime dt = new DateTime(1970,1,1).AddSeconds(elemcount);
					xn.InnerText = dt.ToShortDateString();
				}
			}

			return doc.OuterXml;
		}


		/// <summary>
		/// Changes inner text in node found by path from 1/0 to Yes/No respectively
		/// </summary>
		/// <param name="doc">XmlDocument</param>
		/// <param name="path">XPath to node</param>
		private void ChangeYesNoText(XmlDocument doc, string path)
		{
			string yes = ResourceLibrary.GetString("yes");
			string no = ResourceLibrary.GetString("no");

			XmlNode xn = doc.SelectSingleNode(path);
			if (xn != null)
			{
				// Any text other than "1", including empty, becomes the "no" string.
				xn.InnerText = (xn.InnerText == "1" ? yes : no);
			}
		}

		#endregion
	}
}
