using System;

namespace Garletor.ProjectApi.Implementation.Statistics
{
    /// <summary>
    /// Converts the statuses of statistics between the project file and the API, by name.
    /// </summary>
    internal static class StatisticsConvert
    {
        public static ValueStatus ToValueStatus(Xml.ValueStatus status)
        {
            return (ValueStatus)Enum.Parse(typeof(ValueStatus), status.ToString());
        }

        public static Xml.ValueStatus ToXml(ValueStatus status)
        {
            return (Xml.ValueStatus)Enum.Parse(typeof(Xml.ValueStatus), status.ToString());
        }
    }
}
