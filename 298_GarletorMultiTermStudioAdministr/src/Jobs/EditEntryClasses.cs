using System;
using System.Text;
using System.Security;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Administrator.Dialogs;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
	/// <summary>
	/// Edit the entry classes in another dialog.
	/// </summary>
	internal class EditEntryClasses
	{
		/// <summary>
		/// Starts editing the entry classes.
		/// </summary>
		/// <param name="node">The node that contains the entry classes.</param>
		/// <returns>True if there are changes, otherwise false.</returns>
		public static bool Edit(TermbaseNode node)
		{
			if ((null == node) || (null == node.Data))
				return false;

			bool ret = false;
			string xml = node.Data.Connector.Termbase.GetEntryClasses(node.Data.PhysicalName);

			List<EntryClassModel> entryClasses = EntryClassXmlParser.XmlToEntryClassList(xml);
			EntryClassDialog dialog = new EntryClassDialog(entryClasses);

			// Cancelling the dialog changes nothing and returns false.
			if (DialogResult.OK == dialog.ShowDialog())
			{
				List<EntryClassModel> updatedEntryClasses = dialog.GetUpdatedClasses();
				string entryClassesXml = EntryClassesToXml(updatedEntryClasses);
				ret = TryUpdateEntryClasses(node.Data, entryClassesXml);

				var activeForm = Form.ActiveForm;

				// The restart question is asked after every OK, even when the update failed.
				if (GlobalServices.MessageService.AskYesNoQuestion(activeForm, PluginResources.EntryClassDialog_AppRestartQuestion) == DialogResult.Yes)
				{
					MultiTermServices.ServiceContext.Window.Studio.Restart();
				}
			}
			return ret;
		}

		/// <summary>
		/// Converts a list of entry classes to XML.
		/// </summary>
		/// <param name="entryClassList">The list that should be converted.</param>
		/// <returns>The resulting XML.</returns>
		private static string EntryClassesToXml(List<EntryClassModel> entryClassList)
		{
			StringBuilder xmlBuilder = new StringBuilder();

			// An empty list gives an empty string, which TryUpdateEntryClasses rejects without
			// calling the server.
			if (entryClassList.Count > 0)
			{
				xmlBuilder.Append("<EntryClasses>");
				foreach (EntryClassModel entryClass in entryClassList)
				{
					// Only the default class carries the default attribute.
					xmlBuilder.Append(entryClass.IsDefault ? "<ec default = 'true'>" : "<ec>");
					xmlBuilder.Append("<name>");
					// Names are XML-escaped, so characters such as < or & in a name cannot break
					// the document.
					xmlBuilder.Append(SecurityElement.Escape(entryClass.Name));
					xmlBuilder.Append("</name>");
					xmlBuilder.AppendFormat("<id>{0}</id>", entryClass.Id);
					xmlBuilder.Append("</ec>");
				}
				xmlBuilder.Append("</EntryClasses>");
			}

			return xmlBuilder.ToString();
		}

		/// <summary>
		/// Updates the entry classes in the database.
		/// </summary>
		/// <param name="data">Termbase data.</param>
		/// <param name="entryClassesXml">The XML that contains the new entry classes.</param>
		/// <returns>True on success, otherwise false.</returns>
		private static bool TryUpdateEntryClasses(TermbaseData data, string entryClassesXml)
		{
			// Null or empty XML means there is nothing to send, so the update is not attempted.
			if ((null == entryClassesXml) || (0 == entryClassesXml.Length))
				return false;

			bool changed = false;
			try
			{
				data.Connector.Termbase.ChangeEntryClasses(data.PhysicalName, entryClassesXml);
				changed = true;
			}
			catch (Exception ex)
			{
				GlobalServices.MessageService.ShowError(ex);
			}
			return changed;
		}

	}
}
