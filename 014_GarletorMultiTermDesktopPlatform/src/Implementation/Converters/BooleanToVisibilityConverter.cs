using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Converters
{
    /// <summary>
    /// Converter that converts a boolean to a visibility value.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Visibility")]
    public class BooleanToVisibilityConverter : BooleanConverter<Visibility>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanToVisibilityConverter"/> class.
        /// </summary>
        public BooleanToVisibilityConverter()
            : base(Visibility.Visible, Visibility.Hidden)
        {
        }
    }
}
