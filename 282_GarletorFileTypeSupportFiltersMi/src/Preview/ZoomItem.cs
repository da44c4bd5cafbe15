namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview
{
  /// <summary>
  /// The zoom item class encapsulates the items that can be displayed in the zoom combo box
  /// </summary>
  class ZoomItem
  {
    public ZoomItem(string display, ZoomMode mode)
    {
      Display = display;
      ZoomMode = mode;
    }

    public ZoomMode ZoomMode { get; private set; }

    private string Display { get; set; }

    /// <summary>
    /// Percentage for the mode, spaced 25 apart: 25 * (1 + (int)mode), so mode 0 gives 25 and mode
    /// 3 gives 100.
    /// </summary>
    public int ZoomValue
    {
      get { return 25 * (1 + (int)ZoomMode); }
    }

    public override string ToString()
    {
      // The combo box shows this label, which does not have to match ZoomValue.
      return Display;
    }
  }
}
