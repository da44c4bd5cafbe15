// Part of the stand-in for the XLIFF 2.0 object model: resolves XLIFF fragment identifiers ("#/f=f1/u=u1/n=1",
// "#n=1", "#d=d1", "#t=c1", "#s1") to elements.
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Localization.Xliff.OM.Core
{
	internal static class Selector
	{
		private sealed class Step
		{
			public string Prefix;
			public string Id;
		}

		public static object SelectFromDocument(XliffDocument document, string path)
		{
			var steps = Parse(path, out bool absolute);
			if (steps == null || steps.Count == 0)
			{
				return null;
			}
			if (absolute)
			{
				if (steps[0].Prefix != "f")
				{
					return null;
				}
				var file = document.Files.FirstOrDefault(f => f.Id == steps[0].Id);
				return file == null ? null : SelectIn(file, steps, 1);
			}
			return document.Files.Select(f => SelectIn(f, steps, 0)).FirstOrDefault(r => r != null);
		}

		/// <summary>
		/// A relative path resolved below <paramref name="context"/>; null for an absolute path, which only the
		/// document resolves.
		/// </summary>
		public static object SelectRelative(object context, string path)
		{
			var steps = Parse(path, out bool absolute);
			return steps == null || steps.Count == 0 || absolute ? null : SelectIn(context, steps, 0);
		}

		private static object SelectIn(object context, IList<Step> steps, int index)
		{
			if (context == null || index == steps.Count)
			{
				return context;
			}
			var step = steps[index];
			object next = null;
			switch (context)
			{
				case File file:
					next = SelectInStructure(file.Notes, file.Containers, step);
					break;
				case Group group:
					next = SelectInStructure(group.Notes, group.Containers, step);
					break;
				case Unit unit:
					next = SelectInUnit(unit, step);
					break;
			}
			return SelectIn(next, steps, index + 1);
		}

		private static object SelectInStructure(IEnumerable<Note> notes, IEnumerable<TranslationContainer> containers, Step step)
		{
			switch (step.Prefix)
			{
				case "n":
					return notes.FirstOrDefault(n => n.Id == step.Id);
				case "g":
					return Descendants(containers).OfType<Group>().FirstOrDefault(g => g.Id == step.Id);
				case "u":
					return Descendants(containers).OfType<Unit>().FirstOrDefault(u => u.Id == step.Id);
				default:
					return null;
			}
		}

		private static IEnumerable<TranslationContainer> Descendants(IEnumerable<TranslationContainer> containers)
		{
			foreach (var container in containers)
			{
				yield return container;
				if (container is Group group)
				{
					foreach (var inner in Descendants(group.Containers))
					{
						yield return inner;
					}
				}
			}
		}

		private static object SelectInUnit(Unit unit, Step step)
		{
			switch (step.Prefix)
			{
				case "n":
					return unit.Notes.FirstOrDefault(n => n.Id == step.Id);
				case "d":
					return unit.OriginalData?.DataElements.FirstOrDefault(d => d.Id == step.Id);
				case "t":
					return FindInline(unit.Resources.Where(r => r.Target != null).Select(r => r.Target.Text), step.Id);
				case null:
					return (object)unit.Resources.FirstOrDefault(r => r.Id == step.Id)
						?? FindInline(unit.Resources.Where(r => r.Source != null).Select(r => r.Source.Text), step.Id);
				default:
					return null;
			}
		}

		private static object FindInline(IEnumerable<IList<ResourceStringContent>> contents, string id)
		{
			foreach (var content in contents)
			{
				foreach (var item in content)
				{
					if (item is IIdentifiable identifiable && identifiable.Id == id)
					{
						return item;
					}
					if (item is IResourceStringContentContainer container)
					{
						var inner = FindInline(new[] { container.Text }, id);
						if (inner != null)
						{
							return inner;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The selectors of a path; in ids "\/" stands for "/" and "\\" for "\". Null when the path is empty.
		/// </summary>
		private static List<Step> Parse(string path, out bool absolute)
		{
			absolute = false;
			if (string.IsNullOrEmpty(path))
			{
				return null;
			}
			int position = path[0] == '#' ? 1 : 0;
			if (position < path.Length && path[position] == '/')
			{
				absolute = true;
				position++;
			}
			var steps = new List<Step>();
			var current = new StringBuilder();
			string prefix = null;
			bool hasPrefix = false;
			for (; position <= path.Length; position++)
			{
				char c = position < path.Length ? path[position] : '/';
				if (c == '\\' && position + 1 < path.Length)
				{
					current.Append(path[++position]);
				}
				else if (c == '=' && !hasPrefix)
				{
					prefix = current.ToString();
					hasPrefix = true;
					current.Clear();
				}
				else if (c == '/')
				{
					if (current.Length > 0 || hasPrefix)
					{
						steps.Add(new Step { Prefix = prefix, Id = current.ToString() });
					}
					current.Clear();
					prefix = null;
					hasPrefix = false;
				}
				else
				{
					current.Append(c);
				}
			}
			return steps;
		}
	}
}
