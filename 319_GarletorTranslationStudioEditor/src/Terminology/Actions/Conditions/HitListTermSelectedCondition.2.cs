/*
 * Condition that is true while a termbase is connected and the hit list has a selected term. It is
 * recomputed whenever the hit list's selected index changes.
 */
using Garletor.MultiTerm.Client.TerminologySearch;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions.Conditions
{
	internal class HitListTermSelectedCondition : TermbaseConnectedCondition
	{
		#region Properties

		public TermBaseHitList HitList { get; set; }

		#endregion

		#region Constructors

		public HitListTermSelectedCondition(TermBaseHitList hitList)
		{
			HitList = hitList;

			HitList.SelectedIndexChanged += _hitList_SelectedIndexChanged;
		}

		#endregion

		#region Private Methods

		private void _hitList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateValue();
		}

		#endregion

		#region Condition

		protected override bool GetValue()
		{
			// The null check covers HitList being reset through its public setter after
			// construction. The constructor itself already dereferences the argument.
			return base.GetValue() && HitList != null && HitList.SelectedTerm != null;
		}

		#endregion
	}
}
