namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that the target term required state has changed.
	/// </summary>
	public delegate void TargetTermRequiredChangedHandler( bool targetRequired );
}
