namespace Garletor.Desktop.Platform.Wizard
{
    /// <summary>
    /// One page's entry in a wizard's progress header: its place, name, width and state.
    /// </summary>
    public interface IProgressHeaderItem
    {
        bool IsFirstPage { get; }

        bool IsLastPage { get; }

        int PageIndex { get; set; }

        int TotalPages { get; set; }

        string ItemName { get; set; }

        double ItemLineWidth { get; set; }

        double ItemTextWidth { get; set; }

        bool IsCurrentPage { get; set; }

        bool IsAvailable { get; set; }

        bool IsVisited { get; set; }

        bool NextIsVisited { get; set; }

        bool PreviousIsVisited { get; set; }

        bool IsValid { get; set; }

        bool IsComplete { get; set; }

        bool InheritedSettings { get; set; }
    }
}
