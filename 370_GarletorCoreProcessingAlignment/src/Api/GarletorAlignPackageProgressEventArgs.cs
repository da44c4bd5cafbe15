namespace Garletor.Core.Processing.Alignment.Api
{
	/// <summary>
	/// The progress of work on a package, with the phase it is in.
	/// </summary>
	public class GarletorAlignPackageProgressEventArgs<TPhase> : AlignmentProgressEventArgs
	{
		public GarletorAlignPackageProgressEventArgs(TPhase phase, int progress)
			: base(progress)
		{
			Phase = phase;
		}

		public TPhase Phase { get; }
	}
}
