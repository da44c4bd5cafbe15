using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Api;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	#region Documentation

	/// <summary>
	/// TM manager <see cref="IViewPart"/>.
	/// </summary>
	#endregion
	internal class FieldValuesViewPart : AbstractViewPart
	{
		#region Private members

		/// <summary>
		/// Set once in the constructor and never reassigned; it is handed on to the control.
		/// </summary>
		IMessageService _messageService;
		/// <summary>
		/// Stays null until the first GetControl call, so the control is only built if the panel is
		/// actually shown.
		/// </summary>
		FieldValuesViewPartControl _control = null;
		ITranslationMemoryManagementService _tmManagementService;

		#endregion

		#region Constructor

		public FieldValuesViewPart(IMessageService messageService, ITranslationMemoryManagementService tmManagementService)
		{
			_messageService = messageService;
            _tmManagementService = tmManagementService;
		}

		#endregion

		#region Implementation of AbstractViewPart

		/// <summary>
		/// Must return the user interface control that represents the view part. This control MUST
		/// support <see cref="System.Windows.Forms.Control"/> and it MUST return the Microsoft
		/// WPF control <see cref="System.Windows.UIElement"/> if it supports Microsoft WPF.
		/// The control can also optionally be a box control <see cref="ISupportBoxControl"/> in
		/// case it supports displaying a box.
		/// </summary>
		/// <returns>The user interface control for the view part (see description).</returns>
		public override IInternalUIControl GetControl()
		{
			// Creates the control once and returns the same instance on later calls. Setup runs
			// after construction and only on that first call, so the service is connected exactly
			// once.
			if (_control == null)
			{
				_control = new FieldValuesViewPartControl(_messageService);
                _control.Setup(_tmManagementService);
			}

			return _control;
		}

		#endregion
	}
}
