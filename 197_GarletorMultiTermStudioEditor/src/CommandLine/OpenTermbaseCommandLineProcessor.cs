/*
 * Opens a termbase named on the command line and then applies optional switches to it. The tb
 * value is a local file path, or, when an s argument is present, a termbase name on that server.
 * CheckLocalTermbase or CheckServerTermbase validates it, shows any error and produces the
 * termbase info. A valid termbase is added to the termbase settings and made active, and the
 * session restore preference then decides how termbases are loaded. The requested termbase is
 * activated again before the index, entry and term switches are applied, and without tb any of
 * those switches produces an error message.
 */
using System;
using System.IO;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Studio.Common.Settings;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Studio.Common.Utilities;
using Garletor.MultiTerm.Studio.Editor.Actions;
using System.Windows.Forms;
using Garletor.MultiTerm.TMO.Interop;
using static Garletor.MultiTerm.Studio.Common.MultiTermServices;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Resources;

namespace Garletor.MultiTerm.Studio.Editor.CommandLine
{
    [CommandLineProcessor("MultiTerm.Studio.OpenTermbaseCommandLineProcessor", "Open_Termbase_Command_Line_Description", "Open_Termbase_Command_Line_Name")]
    public class OpenTermbaseCommandLineProcessor : IWindowAwareCommandLineProcessor
    {
        /// <summary>
        /// Passed to TermbaseOpenAction when the session preference is RememberLastSession.
        /// </summary>
        public IStudioWindow Window { get; set; }

        public string TaskName
        {
            get
            {
                return ResourceLibrary.GetString("OpenTermbaseCommandLineTaskName");
            }
        }

        public string TaskDescription
        {
            get
            {
                return ResourceLibrary.GetString("OpenTermbaseCommandLineTaskDescription");
            }
        }

        /// <summary>
        /// Declares five switches: tb takes exactly one value, e takes one to twenty entry values,
        /// and t, si and ti take exactly one value each. Only e, t, si and ti are marked not
        /// required; tb leaves Required at its default.
        /// </summary>
        public System.Collections.Generic.IEnumerable<CommandLineArgumentDefinition> SupportedArguments
        {
            get
            {
                var args = new System.Collections.Generic.List<CommandLineArgumentDefinition>();

                args.Add(new CommandLineArgumentDefinition("tb", ResourceLibrary.GetString("OpenTermbaseCommandLineTermbaseSwitch"))
                {
                    MinValues = 1,
                    MaxValues = 1,
                    SampleValues = new string[] { "termbase" }
                });

                args.Add(new CommandLineArgumentDefinition("e", ResourceLibrary.GetString("OpenTermbaseCommandLineEntrySwitch"))
                {
                    MinValues = 1,
                    MaxValues = 20,
                    Required = false,
                    SampleValues = new string[] { "entry1" }
                });

                args.Add(new CommandLineArgumentDefinition("t", ResourceLibrary.GetString("OpenTermbaseCommandLineTermSwitch"))
                {
                    MinValues = 1,
                    MaxValues = 1,
                    Required = false,
                    SampleValues = new string[] { "term" }
                });

                args.Add(new CommandLineArgumentDefinition("si", ResourceLibrary.GetString("OpenTermbaseCommandLineSourceIndexSwitch"))
                {
                    MinValues = 1,
                    MaxValues = 1,
                    Required = false,
                    SampleValues = new string[] { "source index" }
                });

                args.Add(new CommandLineArgumentDefinition("ti", ResourceLibrary.GetString("OpenTermbaseCommandLineTargetIndexSwitch"))
                {
                    MinValues = 1,
                    MaxValues = 1,
                    Required = false,
                    SampleValues = new string[] { "target index" }
                });

                return args;
            }
        }

        public void ProcessCommandLine(CommandLineArguments args)
        {
            ProcessTermbaseParameter(args);
        }

        /// <summary>
        /// Order matters here: the termbase is registered and made active before the session load.
        /// The index, entry and term switches run only after the requested termbase is activated
        /// again, because each of them acts on TermbaseService.ActiveTermbase.
        /// </summary>
        private void ProcessTermbaseParameter(CommandLineArguments args)
        {
            var arg = GetTermbaseCommandLine(args);

            if (arg != null)
            {
                var caption = ResourceLibrary.GetString("Cannot_Open_Termbases_Caption");

                var tsm = new TermbaseSettingsManager();

                // The server comes from an s argument read straight from args; its presence alone
                // changes the tb value from a file path into a server termbase name.
                var server = args["s"];
                bool isTermbasePath = true;

                if (server != null)
                {
                    isTermbasePath = false;
                }

                ITermbaseInfo info = null;
                bool add;

                if (isTermbasePath)
                {
                    // For example, -tb with a file path and no s goes to CheckLocalTermbase, while
                    // -s with a server address plus -tb with a name goes to CheckServerTermbase.
                    // Either method returns false only after it has shown the user a dialog.
                    add = CheckLocalTermbase(arg.Values[0], ref info);
                }
                else
                {
                    add = CheckServerTermbase(server.Values[0], arg.Values[0], ref info);
                }

                // Only a validated termbase is added to the settings, with the true flag, and made
                // the settings' active termbase by its Id.
                if (add)
                {
                    tsm.AddTermbase(info, true);
                    tsm.ActiveTermbase = info.Id;
                }

                // The preference decides how termbases load at startup. A value outside these
                // three cases loads nothing here, but the activation and switch handling below
                // still run when add is true.
                switch (SessionUtilities.GetSessionRestorePreference())
                {
                    case RestoreSessionSetting.NothingOpen:
                        {
                            SessionUtilities.ExecuteInitialTermbaseLoad();
                        }
                        break;
                    case RestoreSessionSetting.RememberLastSession:
                        {
                            var termbaseOpenAction = new TermbaseOpenAction();
                            termbaseOpenAction.ExecuteExternal(this.Window);
                        }
                        break;
                    case RestoreSessionSetting.RestoreLastSession:
                        {
                            // The previous session is cleared only when the service has no
                            // termbases open yet.
                            if (Studio.Common.MultiTermServices.TermbaseService.Termbases.Count == 0)
                            {
                                SessionUtilities.ClearPreviousSession();
                            }

                            // The requested termbase is added a second time after any clearing,
                            // here setting ActiveTermbase by Name, before RestoreSessionTermbases
                            // runs.
                            if (add)
                            {
                                tsm.AddTermbase(info, true);
                                tsm.ActiveTermbase = info.Name;
                            }

                            SessionUtilities.RestoreSessionTermbases();
                        }
                        break;
                }

                // set the actual invoked active termbase
                if (add)
                {
                    // The session load can leave another termbase active. The loaded termbases are
                    // searched for the one whose Id matches info.Id, and that one is activated
                    // only if it is not already active. If none matches, nothing is activated.
                    foreach (Core.Common.DataContainers.TermbaseStatus status in Studio.Common.MultiTermServices.TermbaseService.Termbases)
                    {
                        if (status.Id == info.Id)
                        {
                            if (Studio.Common.MultiTermServices.TermbaseService.ActiveTermbase.Id != status.Id)
                            {
                                Studio.Common.MultiTermServices.TermbaseService.ActivateTermbase(status);
                            }

                            break;
                        }
                    }

                    // Indices are set first, then entries are shown, then the term is searched,
                    // all against the termbase that is now active.
                    ProcessIndexParameters(args);
                    ProcessEntryParameters(args);
                    ProcessTermParameters(args);
                    return;
                }
            }
            else
            {
                // Entry, term and index switches all need a termbase, so without tb any one of
                // them ends in an error dialog. With none of them, the method does nothing.
                if (CheckForNonTermbaseCommandLineSwitches(args))
                {
                    var mess = ResourceLibrary.GetString("Cannot_Process_TermbaseCommand_Line_Message");
                    var caption = ResourceLibrary.GetString("Cannot_Process_TermbaseCommand_Line_Caption");
                    MessageBox.Show(mess, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }

        /// <summary>
        /// Returns true when the file exists and the version check either passes or the user agrees
        /// to open an outdated termbase. info is set only when the file exists; otherwise the user
        /// has already seen the missing-file message.
        /// </summary>
        private bool CheckLocalTermbase(string termbaseName, ref ITermbaseInfo info)
        {
            var retVal = true;
            var caption = ResourceLibrary.GetString("Cannot_Open_Termbases_Caption");

            if (!File.Exists(termbaseName))
            {
                var mess = ResourceLibrary.GetString("Cannot_Open_Termbases_Message");
                mess = string.Format(mess, termbaseName);
                MessageBox.Show(mess, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = false;
            }

            if (retVal)
            {
                info = TermbaseUtilities.CreateTermbase(termbaseName, null, TermbaseType.Local);
            }

            // The version check still runs after a missing-file result. Any exception it throws is
            // discarded by the empty catch, which leaves retVal as it was before the check.
            try
            {
                bool isUpdated = false;
                bool isNewerVersion = false;
                bool versionIsOk = TermbaseUtilities.CheckTermbaseVersion(Studio.Common.MultiTermServices.TermbaseService.Connector, info, out isUpdated, out isNewerVersion);

                // If versionIsOk is true, retVal is kept. If it is false and isUpdated is false,
                // the open fails, reported as a newer version when isNewerVersion is set and as
                // not updateable otherwise. If it is false and isUpdated is true, the user is
                // asked whether to continue.
                if (versionIsOk == false)
                {
                    if (isUpdated == false)
                    {
                        if (isNewerVersion)
                        {
                            MessageBox.Show(ResourceLibrary.GetString("Termbase_Error_NewerVersion_Local_Tb"),
                                caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            MessageBox.Show(ResourceLibrary.GetString("Termbase_Error_Unupdateable_Local_Tb"),
                                caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        retVal = false;
                    }
                    else
                    {
                        // the termbase needs updating.  Let the user decide
                        string addText = "\r\n\r\n" + ResourceLibrary.GetString("Termbase_Error_Continue_Opening");
                        string message = ResourceLibrary.GetString("Termbase_Open_Outdated_Local_Tb");
                        message = string.Format(message, termbaseName);

                        message += addText;

                        DialogResult answer = MessageBox.Show(message,
                              caption,
                              MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (answer == DialogResult.No)
                        {
                            retVal = false;
                        }
                    }
                }
            }
            catch
            {
            }

            return retVal;
        }

        /// <summary>
        /// Builds the server termbase info from the path that GetPathFromServerName derives, before
        /// any connection attempt. It then logs in and returns true only if the server lists a
        /// termbase with exactly this name.
        /// </summary>
        private bool CheckServerTermbase(string server, string termbaseName, ref ITermbaseInfo info)
        {
            string errorString = ResourceLibrary.GetString("Termbase_Open_Error_Text");
            // The error text is prepared up front from server/termbaseName, for example
            // my.server/Glossary for server my.server and termbase Glossary, so every failure path
            // reports the same target.
            errorString = string.Format(errorString, server + "/" + termbaseName);
            bool found = false;

            string path = TermbaseUtilities.GetPathFromServerName(server, termbaseName);
            info = TermbaseUtilities.CreateTermbase(path, null, TermbaseType.Server);

            try
            {
                string serverName;

                try
                {
                    Uri uri = new Uri(server);

                    serverName = uri.Host;
                }
                catch (Exception)
                {
                   serverName = server;
                }

                ITermbaseConnector connector = new Core.Common.DataContainers.TermbaseConnector();
                // new Uri(server) throws for a value that is not an absolute URI. The outer catch
                // receives that exception and appends its message to the error text.
                bool results = ServerLogin.LogIn(ref connector, new Uri(server));

                if (results)
                {
                    // After a successful login, the new connector replaces the service's connector
                    // before the termbase lookup, so it stays in place even when the name is not
                    // found.
                    Studio.Common.MultiTermServices.TermbaseService.Connector = connector;

                    // try and find the termbase
                    found = false;

                    Core.Common.TermbaseInfoList termbases = connector.GetServerTermbases();
                    foreach (ITermbaseInfo tbInfo in termbases)
                    {
                        // The name comparison is an exact, case-sensitive string equality.
                        if (tbInfo.Name == termbaseName)
                        {
                            found = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                errorString += "\r\n\r\n" + ex.Message;
                found = false;
            }

            // A login that fails without an exception also reaches this point with found false, so
            // the dialog shows the error text without an exception message.
            if (found == false)
            {
                string caption = ResourceLibrary.GetString("Cannot_Open_Termbases_Caption");
                MessageBox.Show(errorString, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return found;
        }

        /// <summary>
        /// The source index is applied before the target index, and each step reads ActiveTermbase
        /// from the service again.
        /// </summary>
        private static void ProcessIndexParameters(CommandLineArguments args)
        {
            ProcessSourceIndexParameter(args);
            ProcessTargetIndexParameter(args);
        }

        private static void ProcessSourceIndexParameter(CommandLineArguments args)
        {
            var arg = GetSourceIndexCommandLine(args);

            if (arg != null)
            {
                var status = Studio.Common.MultiTermServices.TermbaseService.ActiveTermbase;
                var index = arg.Values[0];

                // Indexes are matched by Label with case-sensitive equality. The first match
                // becomes the source and the current target is kept; if nothing matches, an error
                // naming the given value is shown.
                for (int i = 0; i < status.Information.Termbase.Definition.Indexes.Count; i++)
                {
                    if (index == status.Information.Termbase.Definition.Indexes[i].Label)
                    {
                        Studio.Common.MultiTermServices.TermbaseService.SetIndices(status.Information.Termbase.Definition.Indexes[i], status.Target);
                        return;
                    }
                }

                string mess = ResourceLibrary.GetString("Cannot_Find_Specified_Source_Index");
                mess = string.Format(mess, arg.Values[0]);
                var caption = ResourceLibrary.GetString("Cannot_Process_TermbaseCommand_Line_Caption");
                MessageBox.Show(mess, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        private static void ProcessTargetIndexParameter(CommandLineArguments args)
        {
            var arg = GetTargetIndexCommandLine(args);

            if (arg != null)
            {
                var status = Studio.Common.MultiTermServices.TermbaseService.ActiveTermbase;
                var index = arg.Values[0];

                // Uses the same lookup as the source step, but the matching index becomes the
                // target and the current source is kept.
                for (int i = 0; i < status.Information.Termbase.Definition.Indexes.Count; i++)
                {
                    if (index == status.Information.Termbase.Definition.Indexes[i].Label)
                    {
                        Studio.Common.MultiTermServices.TermbaseService.SetIndices(status.Source, status.Information.Termbase.Definition.Indexes[i]);
                        return;
                    }
                }

                string mess = ResourceLibrary.GetString("Cannot_Find_Specified_Target_Index");
                mess = string.Format(mess, arg.Values[0]);
                var caption = ResourceLibrary.GetString("Cannot_Process_TermbaseCommand_Line_Caption");
                MessageBox.Show(mess, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        private static void ProcessEntryParameters(CommandLineArguments args)
        {
            var arg = GetEntryCommandLine(args);

            if (arg != null)
            {
                // The first entry value is shown with the one-argument call, and each later value
                // with the extra true argument. For -e 5 9 12 the calls are ShowEntryNumber("5"),
                // then ("9", true) and ("12", true); the switch definition allows at most twenty
                // values.
                EntryUtilities.ShowEntryNumber(arg.Values[0]);

                if (arg.Values.Count > 1)
                {
                    for (int i = 1; i < arg.Values.Count; i++)
                    {
                        EntryUtilities.ShowEntryNumber(arg.Values[i], true);
                    }
                }
            }
        }

        private static void ProcessTermParameters(CommandLineArguments args)
        {
            var arg = GetTermCommandLine(args);

            if (arg != null)
            {
                // Only the first value of t is searched; the switch definition allows just one.
                Studio.Common.MultiTermServices.TermbaseService.Search(arg.Values[0]);
            }
        }

        private static bool CheckForNonTermbaseCommandLineSwitches(CommandLineArguments args)
        {
            var one = GetEntryCommandLine(args);
            var two = GetTermCommandLine(args);
            var three = GetSourceIndexCommandLine(args);
            var four = GetTargetIndexCommandLine(args);

            // True when at least one of e, t, si or ti is present.
            return (one != null || two != null || three != null || four != null);
        }

        /// <summary>
        /// These public accessors return the argument for one switch each, and callers here treat
        /// null as meaning the switch is absent.
        /// </summary>
        public static CommandLineArgument GetTermbaseCommandLine(CommandLineArguments args)
        {
            return args["tb"];
        }

        public static CommandLineArgument GetEntryCommandLine(CommandLineArguments args)
        {
            return args["e"];
        }

        public static CommandLineArgument GetTermCommandLine(CommandLineArguments args)
        {
            return args["t"];
        }

        public static CommandLineArgument GetSourceIndexCommandLine(CommandLineArguments args)
        {
            return args["si"];
        }

        public static CommandLineArgument GetTargetIndexCommandLine(CommandLineArguments args)
        {
            return args["ti"];
        }
    }
}
