/*
 * Condition that is true only while a termbase is connected and the hit list has a right-clicked
 * hit. The value is recomputed each time the hit list raises BeforeRightClick.
 */
using Garletor.MultiTerm.Client.TerminologySearch;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions.Conditions
{
	internal class HitListTermClickedCondition : TermbaseConnectedCondition
	{
		#region Properties

		public TermBaseHitList HitList { get; set; }

		#endregion

		#region Constructors

		public HitListTermClickedCondition(TermBaseHitList hitList)
		{
			HitList = hitList;
			// A null hitList throws here.
			HitList.BeforeRightClick += _hitList_BeforeRightClick;
		}

		#endregion

		#region Private methods

		private void _hitList_BeforeRightClick(ITermHit hit)
		{
			UpdateValue();
		}

		#endregion

		#region Condition

		protected override bool GetValue()
		{
			// Short-circuits, so RightClickHit is read only when connected.
			return base.GetValue() && HitList.RightClickHit != null;
		}

		#endregion
	}
}
