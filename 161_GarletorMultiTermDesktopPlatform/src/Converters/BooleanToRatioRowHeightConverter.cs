/*
 * Passes the star string "*" to BooleanToGridRowHeightConverter as its only constructor setting.
 */
namespace Garletor.MultiTerm.Desktop.Platform.WPF.Converters
{
    public class BooleanToRatioRowHeightConverter : BooleanToGridRowHeightConverter
    {
        public BooleanToRatioRowHeightConverter()
            : base("*")
        { }
    }
}
