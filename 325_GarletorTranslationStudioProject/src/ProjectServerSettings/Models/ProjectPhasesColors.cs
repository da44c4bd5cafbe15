/*
 * Gives a phase index a display colour as a hex string by cycling through a fixed palette of 13
 * entries.
 */
namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Models
{
    internal class ProjectPhasesColors
    {
        private readonly string[] _colors;

        public ProjectPhasesColors()
        {
            _colors = CreateColorsMap();
        }

        public string GetPhaseColor(int index)
        {
            // The index wraps past the end: 14 gives 14 % 13 = 1, the second entry. A negative
            // index gives a negative remainder and throws.
            return _colors[index % _colors.Length];
        }

        private static string[] CreateColorsMap()
        {
            return new[]
            {
                "#F58025",
                "#0096D6",
                "#EDC25F",
                "#25BD59",
                "#F7EA48",
                "#DBE442",
                "#A4D65E",
                "#008264",
                "#008C95",
                "#59BEC9",
                "#298FC2",
                "#0076A8",
                "#002855"
            };
        }
    }
}
