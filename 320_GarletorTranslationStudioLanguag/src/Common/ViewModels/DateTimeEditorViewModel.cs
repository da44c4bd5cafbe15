using System;
using System.ComponentModel.DataAnnotations;
using Garletor.Desktop.Platform.Interfaces;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.LanguageCloud.Common.ViewModels
{
	/// <summary>
	/// The due date editor: a date and a time of day, which together give the due date; a cloud project's due date is
	/// required and must lie ahead.
	/// </summary>
	public class DateTimeEditorViewModel : ValidationViewModelBase
	{
		private readonly IDateTimeNowWrapper _dateTimeNow;

		public DateTimeEditorViewModel(IDateTimeNowWrapper dateTimeNow)
		{
			_dateTimeNow = dateTimeNow;
		}

		/// <summary>
		/// The day picked; it keeps the time of day already chosen (midnight when none was).
		/// </summary>
		public DateTime? DueDateDate
		{
			get => DueDateTime?.Date;
			set => DueDateTime = value?.Date + (DueDateTime?.TimeOfDay ?? TimeSpan.Zero);
		}

		/// <summary>
		/// The due date with its time of day.
		/// </summary>
		[CustomValidation(typeof(DateTimeEditorViewModel), nameof(ValidateDueDateTime))]
		public DateTime? DueDateTime
		{
			get => Get(() => DueDateTime);
			set
			{
				if (Set(() => DueDateTime, value))
				{
					RaisePropertyChanged(nameof(DueDateDate));
				}
			}
		}

		public static ValidationResult ValidateDueDateTime(object value, ValidationContext context)
		{
			var viewModel = (DateTimeEditorViewModel)context.ObjectInstance;
			return value is DateTime dueDate && dueDate > viewModel._dateTimeNow.Now
				? ValidationResult.Success
				: new ValidationResult(StringResources.DueDate_Validation);
		}
	}
}
