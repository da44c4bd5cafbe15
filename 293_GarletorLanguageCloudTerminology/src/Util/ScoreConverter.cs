namespace Garletor.LanguageCloud.TerminologyProvider.Util
{
    using System;

    /// <summary>
    /// Used to convert score to be visualized correctly in the grid
    /// </summary>
    public class ScoreConverter
    {
        /// <summary>
        /// LanguageCloud implementation of the score is wider than what Studio can show in the grid. Always rounded down.
        /// </summary>
        /// <param name="value">Value to convert</param>
        /// <returns>>Converted value</returns>
        public static int ConvertToStudioScale(float value)
        {
            // Math.Floor rounds toward negative infinity, so 87.9 becomes 87 and -0.5 becomes -1,
            // unlike a plain int cast which truncates toward zero.
            var floored = Math.Floor(value);
            return (int)floored;
        }
    }
}
