using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Plugins.ShowShortcuts;
using Xunit;

namespace Garletor.TranslationStudio.Tests
{
	/// <summary>
	/// The show shortcuts plug-in (103) lists the actions whose shortcuts can be changed, by category in the order
	/// first met, rows sorted by their cleaned names, with the shortcuts the action service holds.
	/// </summary>
	public class ShowShortcutsTests
	{
		[Fact]
		public void The_list_holds_each_category_with_its_sorted_actions_and_their_shortcuts()
		{
			var keyedType = typeof(ActionInfoCollection).Assembly.GetType("Garletor.Desktop.Platform.Implementation.CommandBars.KeyedActionInfoCollection");
			var keyed = (ICollection<IActionInfo>)Activator.CreateInstance(keyedType, true);
			keyed.Add(new Entry("save", "&Save...", "File", true, SystemIcons.Application));
			keyed.Add(new Entry("zoom", "Zoom", "View", false, null));
			keyed.Add(new Entry("open", "Open", "File", true, null));
			keyed.Add(new Entry("next", "Next", "Window", true, null));
			var actions = (ActionInfoCollection)Activator.CreateInstance(typeof(ActionInfoCollection), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { keyed }, null);
			var shortcuts = new Dictionary<string, Keys[]>
			{
				{ "save", new[] { Keys.Control | Keys.S, Keys.None } },
				{ "open", new[] { Keys.Control | Keys.O, Keys.Control | Keys.Shift | Keys.O } },
				{ "next", new Keys[0] }
			};
			var actionService = Fake<IActionService>.Of((name, args) => name == "get_Actions" ? (object)actions : shortcuts[(string)args[0]]);
			var context = Fake<IServiceContext>.Of((name, args) => actionService);
			var window = Fake<IStudioWindow>.Of((name, args) => context);

			var action = (AbstractAction)Activator.CreateInstance(typeof(ShowShortcutsDialog).Assembly.GetType("Garletor.TranslationStudio.Plugins.ShowShortcuts.ShowShortCutsAction"), window);
			action.Init();
			action.Execute();

			var dialog = Application.OpenForms.OfType<ShowShortcutsDialog>().Single();
			var content = (string)typeof(ShowShortcutsDialog).GetField("_content", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
			dialog.Close();
			var keys = new KeysConverter();
			var rows = new[]
			{
				">File<",
				"<td>Open</td><td>" + keys.ConvertToString(Keys.Control | Keys.O) + ", " + keys.ConvertToString(Keys.Control | Keys.Shift | Keys.O) + "</td>",
				"save.png\" border=\"0\" height=\"16\" width=\"16\"/></td><td>Save</td><td>" + keys.ConvertToString(Keys.Control | Keys.S) + "</td>",
				">Window<",
				"<td>Next</td><td></td>"
			};
			var positions = rows.Select(row => content.IndexOf(row, StringComparison.Ordinal)).ToList();
			Assert.DoesNotContain(-1, positions);
			Assert.Equal(positions.OrderBy(p => p), positions);
			Assert.DoesNotContain("Zoom", content);
		}

		private class Entry : IActionInfo
		{
			public Entry(string id, string name, string category, bool canChangeShortcuts, Icon icon)
			{
				Id = id;
				Name = name;
				Category = category;
				CanChangeShortcuts = canChangeShortcuts;
				Icon = icon;
			}

			public string Id { get; }
			public string Name { get; }
			public string Description => Name;
			public string Category { get; }
			public bool CanChangeShortcuts { get; }
			public IActionContext Context => null;
			public bool IsActionCreated => false;
			public IAction Action => null;
			public Icon Icon { get; }
			public bool VisibleToUsers => true;
		}

		/// <summary>
		/// An interface whose every call is answered by one function of the member's name and arguments.
		/// </summary>
		private class Fake<T> : RealProxy
		{
			private readonly Func<string, object[], object> _answer;

			private Fake(Func<string, object[], object> answer) : base(typeof(T))
			{
				_answer = answer;
			}

			public static T Of(Func<string, object[], object> answer) => (T)new Fake<T>(answer).GetTransparentProxy();

			public override IMessage Invoke(IMessage msg)
			{
				var call = (IMethodCallMessage)msg;
				return new ReturnMessage(_answer(call.MethodName, call.Args), null, 0, call.LogicalCallContext, call);
			}
		}
	}
}
