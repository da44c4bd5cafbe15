using System;
using System.Windows.Forms;
using Garletor.TranslationStudio.Api.Editor;


namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	/// <summary>
	/// Debounces selection changes: each call pushes the trigger 50 ms later and keeps only the
	/// latest view.
	/// </summary>
	internal class SelectionChangedDelayedEventHandler : IDelayedEventHandler
	{
		// Avoid locking on EventHandler and argument which can be changed outside this class
		private readonly object _lockObject = new object();

		public DocumentEditingViewEventHandler EventHandler { get; set; }

		public IDocumentEditingView Argument { get; set; }

		public SelectionChangedDelayedEventHandler(DocumentEditingViewEventHandler handler)
		{
			EventHandler = handler;
			DelayTime = 50; // in milliseconds
			
		}
		public long TriggerTime { get; set; }

		public int DelayTime { get; set; }

		public Control Context { get; set; }
		public Func<bool> ContextValidator { get; set; }

		public Action HandlerModified { get; set; }

		public void FireDelayedEvent(IDocumentEditingView argument)
		{
			lock (_lockObject)
			{ 
				var time = DateTime.Now;
				time = time.AddMilliseconds(DelayTime);
				// A TriggerTime of zero means no pending event; see HasPendingEvent.
				TriggerTime = time.Ticks;
				Argument = argument;
			}

			// Wakes the firing engine so it recomputes its wait time.
			HandlerModified();
		}

		public void FireEvent()
		{
			try
			{
				DocumentEditingViewEventHandler clonedHandler = null;
				IDocumentEditingView clonedView = null;

				lock (_lockObject)
				{
					// Cleared before the null check so that a failed fire is not retried.
					TriggerTime = 0;
					if (EventHandler == null || Argument == null)
					{
						return;
					}

					clonedHandler = EventHandler;
					clonedView = Argument;
				}
				
				// if we have a control context, make sure it still exists (wasn't closed since the allocation)
				if (Context != null && Context.IsHandleCreated)
				{
					// we also need to verify the context's validity
					if (ContextValidator != null && !ContextValidator())
					{
						return;
					}

					// Marshals the call onto the control's UI thread when the caller is on the
					// worker thread.
					Context.BeginInvoke((MethodInvoker) delegate
					{
						clonedHandler(clonedView);
					});
				}
				else
				{
					// no context 
					clonedHandler(clonedView);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
			}
		}

		public bool HasPendingEvent
		{
			get { return (TriggerTime != 0); }
		}
	}
}
