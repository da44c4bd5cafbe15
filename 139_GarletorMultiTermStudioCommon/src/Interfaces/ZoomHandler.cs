namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that a zoom percentage should be set or changed.
	/// </summary>
	public delegate void ZoomHandler( int percent );
}
