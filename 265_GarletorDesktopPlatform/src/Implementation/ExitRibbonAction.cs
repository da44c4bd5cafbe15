using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.Implementation
{
	/// <summary>
	///     This ribbon action shuts down and exits MideLix.
	/// </summary>
	internal class ExitRibbonAction : AbstractAction
	{
		private readonly IStudio _studio;

		/// <summary>
		///     Initializes a new instance of the <see cref="ExitRibbonAction" /> class.
		/// </summary>
		public ExitRibbonAction(IStudio studio)
		{
			_studio = studio;
		}

		/// <summary>
		///     Closes Studio.
		/// </summary>
		public override void Execute()
		{
			// What closing involves is up to IStudio. A null studio passed to the constructor only
			// fails here.
			_studio.Close();
		}
	}
}
