/*
 * Publishes or unpublishes a termbase on its server and keeps the node's IsStarted flag in step
 * with that change.
 */
using System;
using System.Xml;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
	internal class StartStopTermbase
	{
		public static bool Start(TermbaseNode node)
		{
			// Starting an already started termbase returns false without calling the server; a
			// thrown error is shown and leaves IsStarted unchanged.
			if (node == null || node.Data == null || node.IsStarted) return false;

			bool started = false;

			try
			{
				node.Data.Connector.Termbase.SetPublished(node.Data.PhysicalName, true);

				node.IsStarted = true;

				started = true;
			}
			catch (Exception e)
			{
				GlobalServices.MessageService.ShowError(e);
			}

			return started;
		}

		public static bool Stop(TermbaseNode node)
		{
			if (node == null || node.Data == null || !node.IsStarted) return false;

			bool stopped = false;

			try
			{
				string result =
					node.Data.Connector.Termbase.Statistics(node.Data.PhysicalName);

				XmlDocument doc = new XmlDocument();
				doc.LoadXml(result);

				XmlNodeList usersList =
					doc.DocumentElement.SelectNodes(@"/statistics/users/user");

				// Stopping is refused when the statistics XML lists more than one user element
				// under statistics/users. For example, two users give the message and leave the
				// termbase published, while one or none lets it stop.
				if (usersList.Count > 1)
				{
					GlobalServices.MessageService.ShowInformation(PluginResources.TermbaseFail_Stop);
				}
				else
				{
					node.Data.Connector.Termbase.SetPublished(node.Data.PhysicalName, false);

					node.IsStarted = false;

					stopped = true;
				}
			}
			catch (Exception e)
			{
				GlobalServices.MessageService.ShowError(e);
			}

			return stopped;
		}
	}
}
