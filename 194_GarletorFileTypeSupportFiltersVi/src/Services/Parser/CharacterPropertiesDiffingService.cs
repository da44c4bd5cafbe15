using Aspose.Diagram;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser
{
    /// <summary>
    /// Tells whether a cp marker of a shape's text changes the character properties in force: it does where it
    /// switches to another row (a row keeps every cell of its own, also those the filter does not read).
    /// </summary>
    internal class CharacterPropertiesDiffingService
    {
        public bool HasChanged(Char characterPropertiesInForce, Char characterProperties)
        {
            return characterPropertiesInForce == null || characterPropertiesInForce.IX != characterProperties.IX;
        }
    }
}
