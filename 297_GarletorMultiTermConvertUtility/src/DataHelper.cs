/*
 * Holds named properties whose values are strings or nested DataHelper instances, and converts the
 * whole tree to and from XML. SetProperty adds entries, GetProperty reads them back by type, and
 * the Content property round-trips through Save and Init. Those two write and read one property
 * element per entry, and nest child property elements under a type attribute for sub-structures.
 */
namespace Garletor.MultiTerm.Convert.Utility
{
	using System;
	using System.Xml;
	using System.Collections;
	using System.Collections.Specialized;

	public class DataHelper
	{
		/// <summary>
		/// ListDictionary keeps insertion order, so Save writes the properties in the order they
		/// were set or loaded.
		/// </summary>
		private readonly ListDictionary properties;
		public DataHelper()
		{
			properties = new ListDictionary();
		}

		/// <summary>
		/// Enumerates the names of the stored properties.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return properties.Keys.GetEnumerator();
		}

		/// <summary>
		/// Sets the value of a property
		/// </summary>
		/// <param name="propertyName"></param>
		/// <param name="propertyValue"></param>
		public void SetProperty(string propertyName, string propertyValue)
		{
			// A null name becomes "item" plus the current count, so an unnamed entry added when
			// two already exist is named "item2".
			if (propertyName == null)
				propertyName = "item" + properties.Count.ToString();
			// Throws for any name already present, including a generated name that matches one set
			// explicitly.
			CheckIfExists(propertyName);
			properties[propertyName] = propertyValue;
		}
		/// <summary>
		/// Set a (nested) DataHelper structure with the given name
		/// </summary>
		/// <param name="propertyName"></param>
		/// <param name="dataHelper"></param>
		public void SetProperty (string propertyName, DataHelper dataHelper)
		{
			if (propertyName == null)
				propertyName = "item" + properties.Count.ToString();
			CheckIfExists(propertyName);
			properties[propertyName] = dataHelper;
		}

		public void GetProperty (string propertyName, out int propertyValue)
		{
			// this only works for strings now.
			string propStr = properties[propertyName] as string;
			// A missing name or a nested DataHelper gives null here, which int.Parse rejects with
			// ArgumentNullException.
			propertyValue = int.Parse (propStr);

		}

		public void GetProperty (string propertyName, out bool propertyValue)
		{
			// this only works for strings now.
			String propStr = properties[propertyName] as string;
			propertyValue = bool.Parse (propStr);
		}

		public void GetProperty (string propertyName, out string propertyValue)
		{
			// this only works for strings now.
			String propStr = properties[propertyName] as string;
			propertyValue = propStr;
		}

		public void GetProperty (string propertyName, out DataHelper dataHelper)
		{
			dataHelper = properties[propertyName] as DataHelper;
		}

		public XmlDocument Content
		{
			get
			{
				XmlDocument retDoc = new XmlDocument();
				retDoc.LoadXml ("<properties/>");
				Save (retDoc.DocumentElement);
				return retDoc;
			}

			// Init adds to the entries already stored without clearing them, so loading a name
			// that already exists makes ListDictionary.Add throw.
			set
			{
				Init (value.DocumentElement);
			}

		}

		internal void Init (XmlElement xmlParent)
		{
			XmlNodeList nodeList = xmlParent.SelectNodes("property");
			foreach (XmlElement element in nodeList)
			{
				string propertyName = element.GetAttribute("name");
				object propertyValue ;
                // Any type attribute, whatever its value, marks a nested structure whose own
                // property children are read recursively. Otherwise a missing value attribute
                // gives an empty string.
                if (element.Attributes["type"] == null)
                {
                    propertyValue = element.GetAttribute("value");
                }
                else
                {
                    DataHelper dataHelper = new DataHelper();
                    dataHelper.Init(element);
                    propertyValue = dataHelper;
                }
				properties.Add (propertyName, propertyValue);

			}
		}

		internal void Save (XmlElement xmlParent)
		{

			IEnumerator keyEnum = properties.Keys.GetEnumerator ();

			while (keyEnum.MoveNext())
			{
				XmlElement xmlElement = xmlParent.OwnerDocument.CreateElement("property");
				string propName = (string) keyEnum.Current;
				xmlElement.SetAttribute ("name", propName);
				DataHelper dataHelper = (properties[propName] as DataHelper);
                if (dataHelper == null)
                {
                    // Non-nested values enter only as strings through SetProperty and Init, so
                    // this cast holds.
                    xmlElement.SetAttribute ("value", (String) properties[propName]);
                }
                else
                {
                    xmlElement.SetAttribute ("type", "dataHelper");
                    dataHelper.Save(xmlElement);
                }
				xmlParent.AppendChild (xmlElement);
			}
		}

		private void CheckIfExists (string propertyName)
		{
			if (properties.Contains (propertyName))
			{
				Exception ex = new Exception ("Property name already exists.");
				throw (ex);
			}
		}
	}
}
