/*
 * Each test gets its own TermServer listener and a ServerNode signed in through a mocked
 * connection service. A test sets the server's canned answers, then calls a job that shows a modal
 * dialog. The dialog is driven by a timer scheduled beforehand with WhenShown. Afterwards the test
 * decodes the request bodies the server recorded to see what was written. Services swapped in
 * GlobalServices are put back in finally blocks and in Dispose, so later tests see the program's
 * own services.
 */
using System;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Administrator;
using Garletor.MultiTerm.Client.Connectors;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Administrator.Conditions;
using Garletor.MultiTerm.Studio.Administrator.Dialogs;
using Garletor.MultiTerm.Studio.Administrator.Jobs;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Moq;
using Xunit;

namespace Garletor.MultiTerm.Tests.Studio
{
    /// <summary>
    /// The administrator's role and entry class jobs against a terminology server (a local listener): the job reads
    /// the termbase's role or entry classes from the server, the user changes them in the job's dialog, and the job
    /// writes them back.
    /// </summary>
    public class AdministratorJobsTests : IDisposable
    {
        /// <summary>
        /// General (id 1) is the default class and Legal has id 2. The second dialog test expects
        /// both back unchanged, followed by the new class.
        /// </summary>
        private const string EntryClasses = "<EntryClasses><ec default='true'><name>General</name><id>1</id></ec><ec><name>Legal</name><id>2</id></ec></EntryClasses>";
        /// <summary>
        /// Each test instance starts its own listener, and Dispose shuts it down.
        /// </summary>
        private readonly TermServer _server = new TermServer();
        private readonly TermbaseData _termbase;

        public AdministratorJobsTests()
        {
            // The server connection service hands out the credentials kept for the server, as it does once the user
            // has signed in to it.
            var connections = new Mock<IServerConnectionService>();
            // Any server address with true as the second argument gets the same custom-user
            // credentials, so Connect below signs in without a prompt.
            connections.Setup(service => service.GetUserCredentials(It.IsAny<Uri>(), true))
                .Returns(new UserCredentials("ann", "secret", UserManagerTokenType.CustomUser));
            GlobalServices.Context.RegisterService(connections.Object, typeof(IServerConnectionService));

            // The trailing slash is added so the address ends in "/".
            var serverNode = new ServerNode(new Uri(_server.Address + "/"));
            Assert.True(serverNode.Connect());
            _termbase = new TermbaseData(serverNode, "Glossary", "db", string.Empty);
            // Each answer is the XML, HTML-encoded, inside a result element named after the call.
            // Every test starts with the entry classes answer in place.
            _server.Answers["GetTermbaseEntryClasses"] = "<GetTermbaseEntryClassesResult>" + WebUtility.HtmlEncode(EntryClasses) + "</GetTermbaseEntryClassesResult>";
        }

        [Fact]
        public void A_role_edited_in_its_dialog_is_written_back_with_its_new_member()
        {
            string role = "<role><id>4</id><name>Editors</name><description>Edit entries</description>"
                + "<entryClasses><entryClass><id>1</id><name>General</name><read>1</read><write>1</write></entryClass></entryClasses>"
                + "<languages><language><name>English</name><read>1</read><write>1</write></language></languages></role>";
            // The role currently has one member, ann, while the server lists ann and bob.
            _server.Answers["SecurityGetRole"] = "<SecurityGetRoleResult>" + WebUtility.HtmlEncode(role) + "</SecurityGetRoleResult>";
            _server.Answers["SecurityGetRoleUsers"] = "<SecurityGetRoleUsersResult>" + WebUtility.HtmlEncode("<users><user><name>ann</name><id>7</id></user></users>") + "</SecurityGetRoleUsersResult>";
            _server.Answers["SecurityGetUsers"] = "<SecurityGetUsersResult>" + WebUtility.HtmlEncode("<users><user><name>ann</name><id>7</id></user><user><name>bob</name><id>8</id></user></users>") + "</SecurityGetUsersResult>";

            // The timer must be scheduled before Edit, because Edit blocks in the modal dialog and
            // the timer ticks run inside its message loop.
            WhenShown<EditRoleDialog>(dialog =>
            {
                Find<TextBox>(dialog, "_Description").Text = "Edit legal entries";
                // Row 1 is Legal. Checking its cell 1 makes the written entry class read 1 and
                // write 0.
                Find<DataGridView>(dialog, "_EntryClasses").Rows[1].Cells[1].Value = true;
                var users = Find<TreeView>(dialog, "_Members").Nodes[0].Nodes;
                // ann starts checked as an existing member. Checking bob makes him the one new
                // member.
                Assert.True(users[0].Checked);
                users[1].Checked = true;
                dialog.AcceptButton.PerformClick();
            });
            bool changed = EditRole.Edit(new RoleNode(_termbase, "Editors", "Edit entries", 4));

            Assert.True(changed);
            // The role XML travels HTML-encoded in the request, so it is decoded before matching.
            string update = WebUtility.HtmlDecode(_server.Bodies("SecurityUpdateRole").Single());
            Assert.Contains("<description>Edit legal entries</description>", update);
            Assert.Contains("<entryClass><id>2</id><name>Legal</name><read>1</read><write>0</write></entryClass>", update);
            // Only bob is added, and nothing is deleted, because ann stays checked.
            string added = _server.Bodies("SecurityAddRoleToUser").Single();
            Assert.Contains(">bob</bstrUserId>", added);
            Assert.Empty(_server.Bodies("SecurityDeleteRoleFromUser"));
        }

        [Fact]
        public void An_entry_class_added_in_its_dialog_is_written_back_as_the_default_class()
        {
            // The program asks whether to start again for the new classes; this test says no.
            var messages = new Mock<IMessageService>();
            messages.Setup(service => service.AskYesNoQuestion(It.IsAny<IWin32Window>(), It.IsAny<string>())).Returns(DialogResult.No);
            // The program's message service is kept so the finally block can register it again
            // after the mock.
            IMessageService programMessages = GlobalServices.MessageService;
            GlobalServices.Context.RegisterService(messages.Object, typeof(IMessageService));
            bool changed;
            try
            {
                WhenShown<EntryClassDialog>(dialog =>
                {
                    // Archive is added, then made the default, so the written list drops default
                    // from General and gives Archive, with id 0, the default flag.
                    Find<TextBox>(dialog, "_Name").Text = "Archive";
                    Find<Button>(dialog, "_Add").PerformClick();
                    Find<Button>(dialog, "_Default").PerformClick();
                    dialog.AcceptButton.PerformClick();
                });
                changed = EditEntryClasses.Edit(new TermbaseNode(_termbase, false));
            }
            finally
            {
                GlobalServices.Context.UnregisterService(typeof(IMessageService));
                GlobalServices.Context.RegisterService(programMessages, typeof(IMessageService));
            }

            Assert.True(changed);
            // The restart question is asked exactly once, and the answer No lets the job finish.
            messages.Verify(service => service.AskYesNoQuestion(It.IsAny<IWin32Window>(), It.IsAny<string>()), Times.Once());
            string written = WebUtility.HtmlDecode(_server.Bodies("TermbaseChangeEntryClasses").Single());
            Assert.Contains("<EntryClasses><ec><name>General</name><id>1</id></ec><ec><name>Legal</name><id>2</id></ec>"
                + "<ec default = 'true'><name>Archive</name><id>0</id></ec></EntryClasses>", written);
        }

        [Fact]
        public void Creating_a_termbase_without_the_engine_reports_its_wizard_not_registered_and_creates_nothing()
        {
            var messages = new Mock<IMessageService>();
            IMessageService programMessages = GlobalServices.MessageService;
            GlobalServices.Context.RegisterService(messages.Object, typeof(IMessageService));
            try
            {
                // Without the registered engine the job returns false. It reports a single
                // COMException with the class-not-registered code and sends no ServerCreate
                // request.
                Assert.False(CreateTermbase.Create(_termbase.Server));
            }
            finally
            {
                GlobalServices.Context.UnregisterService(typeof(IMessageService));
                GlobalServices.Context.RegisterService(programMessages, typeof(IMessageService));
            }

            messages.Verify(service => service.ShowError(It.Is<COMException>(error => error.ErrorCode == unchecked((int)0x80040154))), Times.Once());
            Assert.Empty(_server.Bodies("ServerCreate"));
        }

        [Fact]
        public void Copying_a_catalog_object_is_offered_to_an_administrator_while_the_termbase_is_stopped()
        {
            // The privilege is set before this second node connects, so only it signs in as an
            // administrator. The node from the constructor keeps the server's default privilege.
            _server.Privilege = ServerPrivilege.AdminUser;
            var serverNode = new ServerNode(new Uri(_server.Address + "/"));
            Assert.True(serverNode.Connect());
            var termbase = new TermbaseNode(new TermbaseData(serverNode, "Glossary", "db", string.Empty), false);
            var administrator = new AdministratorService();
            var context = new Mock<IServiceContext>();
            context.Setup(serviceContext => serviceContext.GetService<IAdministratorService>()).Returns(administrator);
            // The condition finds the administrator service through the mocked context.
            var canCopy = new CanCopyCondition { ServiceContext = context.Object };

            // With a Filter catalog node of a stopped termbase selected, copying is offered.
            administrator.SelectTreeNode(new CatalogNode(termbase.Data, CatalogNode.tType.Filter), termbase);
            Assert.True(canCopy.Value);

            // Starting the termbase and announcing the change makes the same selection
            // non-copyable.
            termbase.IsStarted = true;
            administrator.NotifyObjectChange(tAdminChangeType.ctTermbaseStart);
            Assert.False(canCopy.Value);

            // On a server, only an administrator copies.
            administrator.SelectTreeNode(serverNode, null);
            // The administrator's node allows copying, and the node signed in with the default
            // privilege does not.
            Assert.True(canCopy.Value);
            administrator.SelectTreeNode(_termbase.Server, null);
            Assert.False(canCopy.Value);
        }

        /// <summary>Does the action on the first open form of the type (that the test takes) once it shows.</summary>
        private static void WhenShown<T>(Action<T> action) where T : Form
        {
            // A WinForms timer ticks on the UI thread every 200 ms, so the action runs inside the
            // message loop of the dialog being shown.
            var timer = new Timer { Interval = 200 };
            int ticks = 0;
            timer.Tick += (sender, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(open => open.Visible);
                // Ticks 1 to 99 with no visible form return and wait, up to about 20 seconds. On
                // the 100th tick it falls through, and Assert.NotNull fails inside the tick.
                if (form == null && ++ticks < 100)
                {
                    return;
                }
                // The timer is stopped and disposed before the action runs, so the action runs
                // only once even if it pumps messages.
                timer.Stop();
                timer.Dispose();
                Assert.NotNull(form);
                action(form);
            };
            timer.Start();
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // The search is recursive through child controls. Single throws when no control, or
            // more than one, has the name.
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Removes the mocked connection service before stopping the listener.
        /// </summary>
        public void Dispose()
        {
            GlobalServices.Context.UnregisterService(typeof(IServerConnectionService));
            _server.Dispose();
        }
    }
}
