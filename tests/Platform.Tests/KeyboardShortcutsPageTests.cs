/*
 * Drives KeyboardShortcutsGeneralSettingsPage with two actions in the File category and an
 * IActionService double. The double gives only Save a shortcut and records reset calls. The
 * actions are added and sorted before GetControl is called. The control is then shown in a real
 * form, the list view's rows and shortcut column are read, ResetToDefaults is called, and the
 * recorded ids are checked. The double throws NotSupportedException for each member the test does
 * not expect the page to use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Desktop.Platform.Implementation.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Xunit;

namespace Platform.Tests
{
    /// <summary>
    /// The keyboard shortcuts options page (a Windows Forms screen) lists the actions of its
    /// category with their shortcuts, and "reset to defaults" hands every one of them back to
    /// the action service.
    /// </summary>
    public class KeyboardShortcutsPageTests
    {
        [Fact]
        public void PageShowsTheActionsAndResetsTheirShortcuts()
        {
            var actions = new KeyedActionInfoCollection { new ActionEntry("Save"), new ActionEntry("Open") };
            var service = new ActionServiceDouble();
            // The page receives the category, the action collection and the service; the last
            // argument is passed as null.
            var page = new KeyboardShortcutsGeneralSettingsPage("File", new ActionInfoCollection(actions), service, null);
            foreach (var action in actions)
            {
                page.AddAction(action);
            }

            // Sorting puts Open before Save, and that is the order the list shows.
            page.SortActions();
            var control = (Control)page.GetControl();
            using (var form = new Form())
            {
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
                form.Show();
                // DoEvents processes pending messages, so the shown control and its list are
                // created before they are read.
                Application.DoEvents();

                var list = control.Controls.OfType<ListView>().Single();
                Assert.Equal(new[] { "Open", "Save" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                // The second column holds the shortcut as KeysConverter formats Ctrl+S, so the
                // expected text is built the same way instead of being written out.
                Assert.Equal(new KeysConverter().ConvertToString(Keys.Control | Keys.S), list.Items[1].SubItems[1].Text);

                page.ResetToDefaults();

                // Each listed action must be reset. Ordering the ids makes the check independent
                // of the order in which the page resets them.
                Assert.Equal(new[] { "Open", "Save" }, service.Reset.OrderBy(id => id));
                Assert.True(page.ValidateInput());
                form.Close();
            }

            // The page is disposed after its form has closed.
            page.Dispose();
        }

        private class ActionEntry : IActionInfo
        {
            public ActionEntry(string id)
            {
                Id = id;
            }

            public string Id { get; }

            public string Name => Id;

            public string Description => Id;

            public string Category => "File";

            public bool CanChangeShortcuts => true;

            public IActionContext Context => null;

            public bool IsActionCreated => false;

            public IAction Action => null;

            public Icon Icon => null;

            public bool VisibleToUsers => true;
        }

        private class ActionServiceDouble : IActionService
        {
            public List<string> Reset { get; } = new List<string>();

            /// <summary>
            /// Only Save has a shortcut; any other id gets an empty array.
            /// </summary>
            public Keys[] GetShortcuts(string actionId) => actionId == "Save" ? new[] { Keys.Control | Keys.S } : new Keys[0];

            public void ResetShortcuts(IActionInfo actionInfo) => Reset.Add(actionInfo.Id);

            /// <summary>
            /// Subscriptions are ignored, so the page never receives shortcut change events.
            /// </summary>
            public event EventHandler<ActionInfoEventArgs> ShortcutsChanged { add { } remove { } }

            public ActionInfoCollection Actions => throw new NotSupportedException();

            public bool IsStarted => true;

            public void Start()
            {
            }

            public void Stop()
            {
            }

            public void RegisterDynamicAction(IDynamicAction action) => throw new NotSupportedException();

            public void UnregisterDynamicAction(string id) => throw new NotSupportedException();

            public Keys GetPrimaryShortcut(string id) => throw new NotSupportedException();

            public IAction GetAction(string id) => throw new NotSupportedException();

            public IRetargetableAction GetRetargetableAction(string id) => throw new NotSupportedException();

            public bool ExecuteActionForShortcut(Keys shortcut) => throw new NotSupportedException();

            public void SetShortcutEnabled(Keys shortcut, bool enabled) => throw new NotSupportedException();

            public void ExecuteAction(string actionId) => throw new NotSupportedException();

            public void ExecuteAction(IAction action) => throw new NotSupportedException();

            public void ExecuteAction(IAction action, ActionOrigin origin) => throw new NotSupportedException();

            public void ExecuteAction(IAction action, ActionOrigin origin, bool allowToggle) => throw new NotSupportedException();

            public void UpdateShortcuts(IActionInfo actionInfo, Keys[] shortcuts) => throw new NotSupportedException();
        }
    }
}
