/*
 * Holds one editable date/time pattern with its culture, a live sample rendering and validation
 * rules. Changes to AcceptedPatternTypes or IsDuplicated rerun validation. ValidateFormat checks,
 * in order: emptiness, digits, round-trip parsing, pattern class, then duplication, so only the
 * first failing rule's message is shown. Example hides its text while Format is empty or has
 * errors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.Core.LanguageProcessing.Tokenization.Transducer;
using Garletor.Desktop.Platform.MVVM;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Model;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels
{
	public class DateTimeFormatViewModel : ValidationViewModelBase
	{
		public DateTimePatternType AcceptedPatternTypes
		{
			get => Get(() => AcceptedPatternTypes);
			set
			{
				if (Set(() => AcceptedPatternTypes, value))
				{
					Validate();
				}
			}
		}

		public CultureInfo Culture
		{
			get => Get(() => Culture);
			set => Set(() => Culture, value);
		}

		/// <summary>
		/// Captured once when the type initializes, so every instance previews the same moment, and
		/// it does not advance while the view stays open.
		/// </summary>
		private static readonly DateTime ExampleDate = DateTime.Now;

		[DependsUpon(nameof(Format))]
		[DependsUpon(nameof(Culture))]
		public string Example
		{
			get
			{
				if (string.IsNullOrEmpty(Format))
				{
					return string.Empty;
				}

				// Any non-null error set for Format suppresses the preview, so ToString is never
				// run on a pattern that failed validation.
				if (GetErrors(nameof(Format)) != null)
				{
					return string.Empty;
				}

				return ExampleDate.ToString(Format, Culture);
			}
		}

		[CustomValidation(typeof(DateTimeFormatViewModel), nameof(ValidateFormat))]
		public string Format
		{
			get => Get(() => Format);
			set => Set(() => Format, value);
		}

		public IEnumerable<DateTimeFormatSpecifier> FormatSpecifiers
		{
			get => Get(() => FormatSpecifiers);
			set => Set(() => FormatSpecifiers, value);
		}

		public bool IsDuplicated
		{
			get => Get(() => IsDuplicated);
			set
			{
				if (Set(() => IsDuplicated, value))
				{
					Validate();
				}
			}
		}

		public bool IsPlaceholder
		{
			get => Get(() => IsPlaceholder);
			set => Set(() => IsPlaceholder, value);
		}


		[DependsUpon(nameof(IsPlaceholder))]
		public string PlaceholderText => IsPlaceholder ? StringResources.DateTimeFormatView_PlaceholderText : null;

		/// <summary>
		/// Static entry point required by CustomValidation. It recovers the owning instance from
		/// the context and casts the value to string before delegating.
		/// </summary>
		public static ValidationResult ValidateFormat(object obj, ValidationContext context)
		{
			var instance = (DateTimeFormatViewModel) context.ObjectInstance;
			return instance.ValidateFormat((string) obj);
		}

		private ValidationResult ValidateFormat(string value)
		{
			// An empty placeholder row is allowed because the user has not typed anything yet. An
			// empty pattern on a real row is rejected below.
			if (IsPlaceholder && string.IsNullOrEmpty(value))
			{
				return ValidationResult.Success;
			}

			if (string.IsNullOrEmpty(value))
			{
				return new ValidationResult(StringResources.DateTimeFormatView_FormatError);
			}

			// Digits are refused before the round trip, which formats the current time and parses
			// it back with the same pattern and culture.
			if (value.Any(char.IsDigit))
			{
				return new ValidationResult(StringResources.DateTimeFormatView_DigitsNotAllowed);
			}

			try
			{
				if (!DateTime.TryParseExact(DateTime.Now.ToString(value, Culture), value, Culture, DateTimeStyles.None,
				                            out DateTime _))
				{
					return new ValidationResult(StringResources.DateTimeFormatView_ParsingError);
				}
			}
			catch (Exception)
			{
				return new ValidationResult(StringResources.DateTimeFormatView_ParsingError);
			}

			var patternType = DateTimePatternComputer.ClassifyPattern(value);
			// A pattern whose class is Unknown, or which is outside the accepted flags, fails. The
			// message asks for a date when LongDate is accepted, and for a time otherwise.
			if (patternType == DateTimePatternType.Unknown || !AcceptedPatternTypes.HasFlag(patternType))
			{
				var dateExpected = AcceptedPatternTypes.HasFlag(DateTimePatternType.LongDate);
				return new ValidationResult(dateExpected
					                            ? StringResources.DateTimeFormatView_DateFormatExpected
					                            : StringResources.DateTimeFormatView_TimeFormatExpected);
			}

			// Duplication is checked last, so format errors take precedence over the duplicate
			// message.
			if (IsDuplicated)
			{
				return new ValidationResult(StringResources.DateTimeFormatView_DuplicatesError);
			}

			return ValidationResult.Success;
		}
	}
}
