namespace Garletor.MultiTerm.Convert.Utility
{
	using System;
	using System.Windows.Forms;
	using System.Xml;
	using System.Collections.Specialized;

	/// <summary>
	/// Serializes the content of form controls to and from XML.
	/// </summary>
	public class FrameSerialize
	{

		/// <summary>
		/// The type is matched by its full name, so subclasses of these controls are ignored, and a
		/// RadioButton group must be passed as a RadioButton array. When read is true the stored
		/// value is pushed into the control; otherwise the control's value is written under
		/// itemName and returned.
		/// </summary>
		public static object SerializeObject (object control, XmlElement parent, string itemName, bool read)
		{
			if (parent == null)
				return null;
			object content = null;
			// A key not saved yet leaves the control as it is.
			if (read && (content = GetControlContent (parent, itemName)) == null)
				return null;
			if (control.GetType().ToString() == "System.Windows.Forms.TextBox")
				SerializeTextBox (control, ref content, read);

			if (control.GetType().ToString() == "System.Windows.Forms.CheckBox")
				SerializeCheckBox (control, ref content, read);
			if (control.GetType().ToString() == "System.Windows.Forms.ComboBox")
				SerializeComboBox (control, ref content, read);
			if (control.GetType().ToString() == "System.Windows.Forms.RadioButton[]")
				SerializeRadioButtons (control, ref content, read);
			if (control.GetType().ToString() == "System.Windows.Forms.ListBox")
				SerializeListBox (control, ref content, read);
			if (!read)
				SetControlContent (parent, itemName, content);
			return content;
		}

		/// <summary>
		/// NOTE: Currently only the ListBox serialization is using the controlKey
		/// value.  The Summary keys do not, but need to be supplied anyway for consistency,
		/// and to not break the code at a later stage, if supplying a controlKey value
		/// becomes necessary. 
		/// Using the key of the XMLElement for the control content that is not being used
		/// works too
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="controlKey"></param>
		/// <param name="controlSummaryKey"></param>
		/// <param name="content"></param>
		public static void AddToSummary (XmlElement parent, string controlKey, string controlSummaryKey, object content)
		{
			// An empty summary key skips the summary; null does not. The summary key is set only
			// when the element is first created.
			if ((parent == null) || (controlSummaryKey == ""))
				return;
			XmlElement control = FindControl (parent, controlKey);
			if (control == null)
			{
				control = parent.OwnerDocument.CreateElement("control");
				control.SetAttribute ("key", controlKey);		
				control.SetAttribute ("summaryKey", controlSummaryKey);
				parent.AppendChild(control);
			}
			SetControlContent (control, content);

		}

		/// <summary>
		/// Get the content of a control from the element.  Element key is same as control key
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="itemName"></param>
		/// <returns></returns>
		public static object GetControlContent (XmlElement parent, string itemName)
		{
			// The key is placed inside double quotes in XPath, so a key containing a double quote
			// breaks the query.
			XmlElement control = (XmlElement) parent.SelectSingleNode ("control[@key = \"" + itemName + "\"]");
			object content = null;
			if (control == null)
				return content;
			// Leaf elements give their text; elements with children give their "value" children,
			// the shape written for list boxes.
			if (control.SelectNodes("*").Count == 0)
				content = control.InnerText;
			else
				content = control.SelectNodes ("value");
			return content;
		}


		public static void SetControlContent (XmlElement parent, string controlKey, object content)
		{
			XmlElement control= FindControl (parent, controlKey);
			if (control == null)
			{
				control = parent.OwnerDocument.CreateElement("control");
				control.SetAttribute ("key", controlKey);		
				parent.AppendChild(control);
			}
			SetControlContent (control, content);
		}


		public static XmlElement FindControl (XmlElement parent, string itemName)
		{
			return (XmlElement) parent.SelectSingleNode ("control[@key = \"" + itemName + "\"]");
		}

		public static object GetObjectValue (XmlElement parent, string itemName)
		{
			XmlElement control = (XmlElement) parent.SelectSingleNode ("control[@key = \"" + itemName + "\"]");
			object content = null;
			if (control == null)
				return content;
			if (control.SelectNodes("value").Count != 0)
				content = control.SelectNodes ("value");
			else
				content = control.InnerText;
			return content;
		}

		public static object GetControlValues (XmlElement control)
		{
			object content;
			if (control.SelectNodes("value").Count != 0)
				content = control.SelectNodes ("value");
			else
				content = control.InnerText;
			return content;
		}


		/// <summary>
		/// Starts at index 1, so the first form field is always skipped.
		/// </summary>
		public static XmlDocument SerializeWebForm (NameValueCollection form)
		{
			XmlDocument retDoc = new XmlDocument();
			retDoc.LoadXml ("<webForm/>");
			for (int i = 1; i < form.Count; i++)
			{
                AddFormItem(ref retDoc, form.Keys[i], form[i]);
			}
			return retDoc;
		}

		public static void AddFormItem (ref XmlDocument xmlData, string itemType, string itemValue)
		{
			XmlElement xmlItem = xmlData.CreateElement("item");
			xmlItem.SetAttribute ("type", itemType);
            xmlItem.InnerText = itemValue;
			xmlData.DocumentElement.AppendChild(xmlItem);
		}
		
		private static void SerializeTextBox (object control, ref object text, bool read)
		{
			if (read)
			{
				((TextBox) control).Text = (string) text;
				return;
			}
			text = ((TextBox) control).Text;
		}

		private static void SerializeCheckBox (object control, ref object text, bool read)
		{
			if (read)
			{
				((CheckBox) control).Checked = ((string) text == "true");
				return;
			}
			text = ((CheckBox) control).Checked ? "true" : "false"; 
		}

		private static void SerializeComboBox (object control, ref object text, bool read)
		{
			if (read)
			{
				((ComboBox) control).SelectedItem = (string)text;
				return;
			}

			text = ((ComboBox) control).Text;
		}

		/// <summary>
		/// Serialization of a RadioButton group.  The control is an array of RadioButtons
		/// </summary>
		/// <param name="control"></param>
		/// <param name="text"></param>
		/// <param name="read"></param>
		private static void SerializeRadioButtons (object control, ref object text, bool read)
		{
			RadioButton[] rButtons = (RadioButton[]) control;
			for (int i = 0; i < rButtons.Length; i++)
			{
				if (read)
				{
					// Each button is set explicitly, so stale selections are cleared.
					rButtons[i].Checked = (i.ToString() == (string) text);
				}
				else
				{
					if (rButtons[i].Checked)
						text = i.ToString();
				}
			}
		}

		private static void SerializeListBox (object control, ref object content, bool read)
		{
			ListBox listBox = (ListBox) control;
			if (read)
			{

				XmlNodeList nodes =  content as XmlNodeList;
				listBox.Items.Clear();
				int index;
				for (index = 0; nodes != null && index < nodes.Count; index++)
				{
					((ListBox) control).Items.Add(nodes[index].InnerText);
				}
				return;
			}
			// The values are built in a temporary document; the receiving element copies them in
			// rather than adopting these nodes.
			XmlDocument tempDoc = new XmlDocument();
			tempDoc.LoadXml ("<root></root>");
			for (int i = 0; i < listBox.Items.Count; i++)
			{
				XmlElement listElement = tempDoc.CreateElement("value");
				listElement.InnerText = listBox.Items[i].ToString();
				tempDoc.DocumentElement.AppendChild (listElement);
			}
			content = tempDoc.DocumentElement.SelectNodes("value");

		}

		/// <summary>
		/// Types other than string and the XPath node list leave the element unchanged. A null
		/// content throws on GetType.
		/// </summary>
		private static void SetControlContent (XmlElement item, object content)
		{
			if (content.GetType().ToString() == "System.String")
				item.InnerText = (string) content;
			if (content is XmlNodeList)
			{
				// Old values are removed first so a shorter list does not keep trailing entries.
				XmlUtility.RemoveChildren (item);
				XmlUtility.AddNodeListToParent (item, (XmlNodeList) content);
			}
		}


	}
}
