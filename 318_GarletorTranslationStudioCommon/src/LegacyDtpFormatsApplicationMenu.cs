/*
 * Adds a submenu to the application menu, placed after the Setup entry, that holds two actions for
 * legacy desktop-publishing formats, referenced by their action IDs. InsertBefore is empty, so
 * InsertAfter alone sets the position.
 */
namespace Garletor.TranslationStudio.Common
{ 
  internal class LegacyDtpFormatsApplicationMenu : Garletor.Desktop.Platform.CommandBars.Extensions.IApplicationMenu
  {
    public System.String Id { get => "FileMenu_LegacyDtpFormats"; }
    public System.String Name { get => StringResources.LegacyDtpFormatsRibbonGroup_Name; }
    public System.String InsertBefore { get => System.String.Empty; }
    public System.String InsertAfter { get => "ApplicationMenu.Setup"; }
    public void FillMenu(Garletor.Desktop.Platform.CommandBars.IMenu menu)
    {
      menu.Add("LaunchSTaggerForFrameMakerAction");
      menu.Add("LaunchSTaggerForQuickSilverAction");
    }
    public LegacyDtpFormatsApplicationMenu()
    {
    }
  }
}
