/*
 * Is true when more than one term is open. Only TermListChanged triggers a refresh, and GetValue
 * fetches the term service from the context again on each call.
 */
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
	public class MultipleActiveTermsCondition<TTerm> : AbstractServiceContextAwareCondition
		where TTerm : class, ITermHit
	{
		private ITermService _TermService;

		public MultipleActiveTermsCondition()
		{
		}

		protected override void OnServiceContextChanged()
		{
			// Subscribe to the relevant events
			_TermService = ServiceContext.GetService<ITermService>();

			_TermService.TermListChanged += _TermService_TermListChanged;
		}

		private void _TermService_TermListChanged()
		{
			UpdateValue();
		}

		private void _TermService_TermChanged()
		{
			UpdateValue();
		}

		/// <summary>
		/// With 0 or 1 open terms the result is false; with 2 or more it is true.
		/// </summary>
		protected override bool GetValue()
		{
			_TermService = ServiceContext.GetService<ITermService>();
			// Check - Number of open terms > 1
			return _TermService.OpenTerms.Count > 1;
		}
	}
}
