namespace Garletor.MultiTerm.Desktop.Platform
{
	/// <summary>
	/// Encapsulate information about an exception display including display text and message and description type.
	/// </summary>
	public class ExceptionDisplayInfo
	{
		#region Constructors
		/// <summary>
		/// The default constructor.
		/// </summary>
		public ExceptionDisplayInfo(string displayMessage, bool showExceptionDetails) : this(displayMessage, DisplayMessageType.Error, showExceptionDetails)
		{
		}
		/// <summary>
		/// Constructor taking a display message and its type.
		/// </summary>
		/// <param name="displayMessage"></param>
		/// <param name="displayMessageType"></param>
		public ExceptionDisplayInfo(string displayMessage, DisplayMessageType displayMessageType) : this(displayMessage, displayMessageType, false)
		{
		}
		/// <summary>
		/// The protected constructor.
		/// </summary>
		/// <param name="displayMessage"></param>
		/// <param name="displayMessageType"></param>
		/// <param name="showExceptionDetails"></param>
		protected ExceptionDisplayInfo(string displayMessage, DisplayMessageType displayMessageType, bool showExceptionDetails)
		{
			// The public constructors set type Error with a details flag, or a chosen type with
			// details off; only derived classes can set both.
			DisplayMessage = displayMessage;
			// Error is the type used when the caller passes only a details flag.
			DisplayMessageType = displayMessageType;
			// Defaults to false when a message type is given explicitly.
			ShowExceptionDetails = showExceptionDetails;
		}
		#endregion
		#region Public interface
		/// <summary>
		/// The display message.
		/// </summary>
		public string DisplayMessage { get; set; }
	  /// <summary>
	  /// The display message type.
	  /// </summary>
		public DisplayMessageType DisplayMessageType { get; set; }
		/// <summary>
		/// Exception message flagger.
		/// </summary>
		public bool ShowExceptionDetails { get; set; }
		#endregion Public interface
	}
}
