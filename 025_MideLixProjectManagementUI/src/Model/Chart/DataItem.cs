namespace MideLix.ProjectManagement.UI.Model.Chart
{
    /// <summary>
    /// One slice of a statistics pie chart (its colour is the chart's colour list entry of the same place).
    /// </summary>
    public class DataItem
    {
        public double Value { get; set; }
    }
}
