using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.NumberAndCurrency
{
    /// <summary>
    /// One separator pair with a sample value, a selection flag and its validation result.
    /// </summary>
    public class SeparatorInformations : ValidationViewModelBase
	{
		/// <summary>
		/// Gets or sets the decimal separator.
		/// </summary>
		/// <value>
		/// The decimal separator.
		/// </value>
		public string DecimalSeparator
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the example value.
		/// </summary>
		/// <value>
		/// The example value.
		/// </value>
		public string ExampleValue
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the group separator.
		/// </summary>
		/// <value>
		/// The group separator.
		/// </value>
		public string GroupSeparator
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is selected.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is selected; otherwise, <c>false</c>.
		/// </value>
		public bool IsSelected
		{
			// Only IsSelected goes through Get/Set, so it alone raises change notifications;
			// changing the other properties after binding does not update the view.
			get
            {
                return Get<bool>();
            }
			set
            {
                Set(value);
            }
		}

		/// <summary>
		/// Gets or sets the validation type.
		/// </summary>
		/// <value>
		/// The validation type.
		/// </value>
        public ValidationType ValidationType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the validation message.
        /// </summary>
        /// <value>
        /// The validation message.
        /// </value>
        public string ValidationMessage
		{
			get;
			set;
		}
	}
}
