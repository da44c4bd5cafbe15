/*
 * Contract for panels that load GeneratorSettings into their controls and write them back.
 */
namespace Garletor.Utilities.SDLXLIFFConvertor.WinUI
{
    interface ISettingsUIComponent
    {
        void UpdateUI(GeneratorSettings settings);
        void UpdateSettings(GeneratorSettings settings);
    }
}
