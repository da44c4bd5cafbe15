/*
 * Builds a condition from an editor status string. The string is cached either from editor-status
 * notifications or, on term activation passes other than 1, from the term service, and IsEnabled
 * then maps it to a boolean.
 */
using System;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Client.UI.Notifications;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
	public class EditorEditCondition<TDummy> : AbstractServiceContextAwareCondition where TDummy:class,ITermHit
	{
		private ITermService _TermService;
		private string _Status = "";

		protected override void OnServiceContextChanged()
		{
			_TermService = ServiceContext.GetService<ITermService>();

			_TermService.TermActivated += _TermService_TermActivated;

			Notification.Subscribe<EditorEditStatusChangedNotification>(delegate(EditorEditStatusChangedNotification n) { EditorEditStatusChanged(n); });
		}

		private void EditorEditStatusChanged(EditorEditStatusChangedNotification notification)
		{
			_Status = notification.Status;
			UpdateValue();
		}

		private void _TermService_TermActivated(ITermHit term, int pass)
		{
			if (1 == pass)
				return;

			_Status = _TermService.GetEditorStatus();

			UpdateValue();
		}

		protected override bool GetValue()
		{
			return IsEnabled(_Status);
		}

		/// <summary>
		/// Returns false for every status, so the condition stays off unless a subclass overrides
		/// this method; it receives "" until the first status arrives.
		/// </summary>
		protected virtual bool IsEnabled(string status)
		{
			return false;
		}
	}
}
