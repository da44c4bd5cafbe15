/*
 * Builds and parses the string keys that identify termbases, creates termbase info objects, and
 * checks connection state and definition usability. A remote termbase is keyed by a server part,
 * the delimiter "\%\" and its name, while a local one is keyed by its file path. GetPath produces
 * these keys, and CheckForExistingTermbaseOnConnector compares them. The GetUseable methods fall
 * back from an unusable preferred definition to the first usable one.
 */
using System.Linq;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Core.Common.Utilities
{
    public static class TermbaseUtilities
    {
		private const string ServerPathDelimiter = @"\%\";
		public static bool SupressConnectionWarnings;

        /// <summary>
        /// A remote termbase with no connector or server info falls back to its bare name, which
        /// has no server part for the parsing methods below to split.
        /// </summary>
        public static string GetPath(ITermbaseInfo info)
        {
            if (info.Local)
            {
                return info.Path;
            }

            if (info.Connector != null && info.Connector.ServerInfo != null)
            {
                return info.Connector.ServerInfo.BusinessServerConnection.AbsoluteUri + ServerPathDelimiter + info.Name;
            }

            return info.Name;
        }

		/// <summary>
		/// Gets the termbase name from the server path.
		/// </summary>
		public static string GetTermbaseNameFromServerPath(string path)
		{
			// For "srv\%\Glossary" the split gives ["srv", "Glossary"], and index 1 is returned. A
			// path without the delimiter yields a one-element array, so indexing 1 throws
			// IndexOutOfRangeException.
			return path.Split(new[] { ServerPathDelimiter }, System.StringSplitOptions.None)[1];
		}

		/// <summary>
		/// Gets the server info from the server path
		/// </summary>
		public static string GetServerFromServerPath(string path)
		{
			// Index 0 is everything before the first delimiter, or the whole string when there is
			// none.
			return path.Split(new[] { ServerPathDelimiter }, System.StringSplitOptions.None)[0];
		}

        public static string GetPathFromServerInfo(ServerInfo info, string name)
        {
            return GetPathFromServerName(info.Server, name);
        }

        public static string GetPathFromServerName(string serverName, string name)
        {
            // This has the same key shape that GetPath builds for remote termbases, but the server
            // part comes from the caller's string rather than a connection URI.
            return serverName + ServerPathDelimiter + name;
        }

        /// <summary>
        /// Any type other than Local or Remote yields null.
        /// </summary>
        /// <summary>
        /// A new local termbase at the path, on no connector yet.
        /// </summary>
        public static ITermbaseInfo CreateTermbase(string path)
        {
            return CreateTermbase(path, null, TermbaseType.Local);
        }

        /// <summary>
        /// The connector is handed to the new TermbaseInfo unchanged and may be null.
        /// </summary>
        public static ITermbaseInfo CreateTermbase(string path, ITermbaseConnector connector, TermbaseType type)
        {
            switch(type)
            {
                case TermbaseType.Local: return CreateLocalTermbase(path, connector);
                case TermbaseType.Remote: return CreateRemoteTermbase(path, connector);
                default: return null;
            }
        }

        private static ITermbaseInfo CreateLocalTermbase(string path, ITermbaseConnector connector)
        {
            ITermbaseInfo termbase = new TermbaseInfo(connector);
            termbase.Description = "";
            termbase.Path = path;
            termbase.Local = true;
            return termbase;
        }

        private static ITermbaseInfo CreateRemoteTermbase(string path, ITermbaseConnector connector)
        {
            ITermbaseInfo termbase = new TermbaseInfo(connector);
            // With a connector, the path must be in server-path form, and only the part after the
            // delimiter becomes the name. Without one, the whole string is used as the name. Path
            // stays unset, and GetPath does not read it for remote termbases.
            termbase.Name = connector != null ? GetTermbaseNameFromServerPath(path) : path;
            termbase.Description = "";            
            termbase.Local = false;
            return termbase;
        }

        /// <summary>
        /// Returns a match only for a local termbase whose path equals an entry already on the
        /// connector. A matching remote entry is removed from connector.Termbases and null is
        /// returned, as when nothing matches.
        /// </summary>
        public static ITermbaseInfo CheckForExistingTermbaseOnConnector(ITermbaseConnector connector, ITermbaseInfo termbase)
        {
            ITermbaseInfo existing = null;
            var path = GetPath(termbase);
            foreach (var t in connector.Termbases)
            {
                var p = GetPath(t);
                if (p == path)
                {
                    if (termbase.Local)
                    {
                        return t;
                    }
                    existing = t;
                    break;
                }
            }
            // Removal happens after the loop, so the collection is not changed while it is being
            // enumerated.
            if (existing != null)
            {
                connector.Termbases.Remove(existing);
            }          
            return null;
        }

        public static bool CheckTermbaseConnection(this TermbaseStatus termbase, bool showError)
        {
            // A null status returns false without showing any error, even when showError is true.
            if (termbase == null)
            {
                return false;
            }
            return CheckTermbaseConnection(termbase.Information, showError);
        }

        public static bool CheckTermbaseConnection(ITermbaseInfo termbase, bool showError)
        {
            // A null info counts as disconnected, so with showError set it does raise the message.
            var connected = termbase != null && termbase.ConnectionAlive;
            if (!connected && showError)
            {
                ShowDisconnectedTermbaseError();
            }
            return connected;
        }

        public static void ShowDisconnectedTermbaseError()
		{
			// The flag is static and shared, so setting it silences this message for every caller
			// until it is cleared.
			if (SupressConnectionWarnings)
			{
				return;
			}
			GlobalServices.MessageService.ShowError(Resources.ResourceLibrary.GetString("Remote_Termbase_Is_Disconnected"));
        }

        public static ILayoutDefinition GetUseableLayout(TermbaseStatus termbase, ILayoutDefinition preferredLayout)
        {
            // If no layout in the termbase is usable, the unusable preferred layout is still
            // returned. A null preference comes back as null without the list being read.
            if (preferredLayout != null && preferredLayout.Usability != mtObjectUsability.mtUsable)
            {
                foreach (ILayoutDefinition t in termbase.LayoutDefinitions)
                {
                    if (t.Usability == mtObjectUsability.mtUsable)
                    {
                        return t;
                    }
                }
            }
            return preferredLayout;
        }

        public static IImportDefinition GetUseableImport(TermbaseStatus termbase, IImportDefinition preferredImport)
        {
            // When the termbase cannot import, the preferred definition is returned unchanged
            // whatever its usability.
            if (preferredImport != null && termbase.CanImport && preferredImport.Usability != mtObjectUsability.mtUsable)
            {
                foreach (IImportDefinition t in termbase.Termbase.ImportDefinitions)
                {
                    if (t.Usability == mtObjectUsability.mtUsable)
                    {
                        return t;
                    }
                }
            }
            return preferredImport;
        }

        public static IExportDefinition GetUseableExport(TermbaseStatus termbase, IExportDefinition preferredExport)
        {
            // Same fallback as imports, gated on CanExport.
            if (preferredExport != null && termbase.CanExport && preferredExport.Usability != mtObjectUsability.mtUsable)
            {
                foreach (IExportDefinition t in termbase.Termbase.ExportDefinitions)
                {
                    if (t.Usability == mtObjectUsability.mtUsable)
                    {
                        return t;
                    }
                }
            }
            return preferredExport;
        }

        public static IInputModelDefinition GetUseableInputModel(TermbaseStatus termbase, IInputModelDefinition preferredInputModel)
        {
            // Usability is read without a null check, so preferredInputModel must not be null.
            if (preferredInputModel.Usability != mtObjectUsability.mtUsable)
            {
                foreach (IInputModelDefinition t in termbase.Termbase.InputModelDefinitions)
                {
                    if (t.Usability == mtObjectUsability.mtUsable)
                    {
                        return t;
                    }
                }
            }
            return preferredInputModel;
        }

        public static bool CheckTermbaseVersion(ITermbaseConnector connector, ITermbaseInfo termbase, out bool updateable, out bool newerVersion)
        {
            return connector.CheckTermbaseFileVersion(termbase, out updateable, out newerVersion);
        }
    }
}
