using System;

namespace MideLix.ProjectManagement.UI.Model.Statistics
{
    /// <summary>
    /// A row of the analysis statistics table: a category (a match band) and its count as shown; its colour is the
    /// text of the colour its chart slice takes, found when it is read (the platform's colours are WPF's).
    /// </summary>
    public class AnalysisStatisticModel
    {
        private readonly Func<string> _color;

        public AnalysisStatisticModel(string name, string value, Func<string> color, bool isTotal)
        {
            Name = name;
            Value = value;
            _color = color;
            IsTotal = isTotal;
        }

        public string Name { get; }

        /// <summary>
        /// Ends with "*" when the count is only partial.
        /// </summary>
        public string Value { get; }

        public string Color => _color();

        public bool IsTotal { get; }
    }
}
