using Garletor.Core.Globalization;

namespace MideLix.ProjectManagement.UI.Model.Statistics
{
    /// <summary>
    /// A row of the confirmation statistics table: a confirmation level (or the total) and its words, characters and
    /// segments as shown.
    /// </summary>
    public class ConfirmationStatisticModel
    {
        public ConfirmationStatisticModel(string name, ConfirmationLevel confirmationLevel, string words, string characters, string segments, bool isTotal)
        {
            Name = name;
            ConfirmationLevel = confirmationLevel;
            Words = words;
            Characters = characters;
            Segments = segments;
            IsTotal = isTotal;
        }

        public string Name { get; }

        public ConfirmationLevel ConfirmationLevel { get; }

        public string Words { get; }

        public string Characters { get; }

        public string Segments { get; }

        public bool IsTotal { get; }
    }
}
