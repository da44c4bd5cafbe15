namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Represents the various operations that may be carried out on a termbase.
	/// </summary>
	public enum tAdminChangeType
	{
		/// <summary>
		/// None is zero, the default for an unset field; later members count up from it implicitly.
		/// </summary>
		None = 0,
		Login,
		Logout,
		AddOrCreate,
		Edit,
		RemoveOrDelete,
		Load,
		Save,
		Copy,
		Process,
		Update,
		Start,
		Stop,
		Reorganise,

		// The same changes under the names the administrator's actions use.
		ELogin = Login,
		ELogout = Logout,
		Added = AddOrCreate,
		Changed = Edit,
		ERemove = RemoveOrDelete,
		ECatalogLoad = Load,
		Copied = Copy,
		ctTermbaseStart = Start,
		ctTermbaseStop = Stop,
		EReorganise = Reorganise
	}
}
