/*
 * Walks an XLIFF document depth-first and publishes a message on the bus for each element it
 * visits. The document comes first, then each file, its groups and units, and a traversed message
 * once the file is finished. Groups and units are also framed by start and traversed messages.
 * Inside a unit, each segment and ignorable is published in order, followed by the unit's notes.
 */
#region Using directives

using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Localization.Xliff.OM;
using Localization.Xliff.OM.Core;

#endregion

namespace Garletor.FileTypeSupport.Filters.Xliff2.Parser
{
	internal class XliffTraverser : IXliffTraverser
	{
		private readonly IMessageBus _messageBus;

		#region Constructor

		public XliffTraverser(IMessageBus messageBus)
		{
			_messageBus = messageBus;
		}

		#endregion

		public void Traverse(XliffDocument xliffDocument)
		{
			PublishXliffElementMessage(xliffDocument);

			foreach (var xliffFile in xliffDocument.Files)
			{
				PublishXliffElementMessage(xliffFile);
				TraverseTranslationContainers(xliffFile.Containers);
				PublishXliffElementTraversedMessage(xliffFile);
			}
		}

		/// <summary>
		/// The dynamic cast picks T from each item's runtime type, so each item must be an
		/// XliffElement subclass at run time or the call fails to bind.
		/// </summary>
		public void TraverseContainer(IEnumerable<object> contentContainer)
		{
			foreach (var item in contentContainer)
			{
				PublishXliffElementMessage((dynamic)item);
			}
		}

		#region Traversing methods

		private void TraverseTranslationContainers(IEnumerable<TranslationContainer> translationContainers)
		{
			foreach (var container in translationContainers)
			{
				// A container that is neither a group nor a unit is skipped without any message.
				if (container is Group group)
				{
					PublishXliffElementMessage(group);
					Traverse(group);
					PublishXliffElementTraversedMessage(group);
				}
				else if (container is Unit unit)
				{
					PublishXliffElementMessage(unit);
					Traverse(unit);
					PublishXliffElementTraversedMessage(unit);
				}
			}
		}

		private void Traverse(Unit unit)
		{
			foreach (var resource in unit.Resources)
			{
				//publish segment and ignorable
				if (resource is Segment)
				{
					// The explicit type argument makes this an XliffElementMessage<Segment> rather
					// than a message for the resource base type, which matters because the bus
					// routes by exact type.
					PublishXliffElementMessage<Segment>((Segment)resource);
				}
				if (resource is Ignorable)
				{
					PublishXliffElementMessage<Ignorable>((Ignorable)resource);
				}
			}

			// Notes are published after all of the unit's resources and before the unit's
			// traversed message.
			TraverseNotes(unit);
		}

		private void TraverseNotes(INoteContainer noteContainer)
		{
			if (noteContainer.HasNotes)
			{
				foreach (var note in noteContainer.Notes)
				{
					PublishXliffElementMessage(note);
				}
			}
		}

		#endregion

		/// <summary>
		/// Groups nested inside groups are reached through this recursion, with no depth limit.
		/// </summary>
		private void Traverse(Group group)
		{
			TraverseTranslationContainers(group.Containers);
		}

		private void PublishXliffElementMessage<T>(T xliffElement) where T : XliffElement
		{
			// The message type comes from the static type T at the call site; for example, the
			// document call produces XliffElementMessage<XliffDocument>.
			var message = new XliffElementMessage<T>(xliffElement);
			_messageBus.Publish(message);
		}

		private void PublishXliffElementTraversedMessage<T>(T xliffElement) where T : XliffElement
		{
			var message = new XliffElementTraversedMessage<T>(xliffElement);
			_messageBus.Publish(message);
		}
	}
}
