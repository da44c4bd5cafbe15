using System;

using Garletor.Core.PluginFramework;

namespace Garletor.SpellChecking.Api
{
  /// <summary>
  /// Plugin registration attribute used for dynamic loading.
  /// Inherits from <see cref="ExtensionAttribute"/>.
  /// </summary>
  [ExtensionPointInfo("SpellCheckers", ExtensionPointBehavior.Static)]
  public class SpellCheckerExtensionAttribute : ExtensionAttribute
  {
    #region Public Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="SpellCheckerExtensionAttribute" /> class.
    /// </summary>
    public SpellCheckerExtensionAttribute()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SpellCheckerExtensionAttribute" /> class.
    /// </summary>
    /// <param name="id">Id for the Extension.</param>
    /// <param name="name">Name to be displayed.</param>
    /// <param name="description">A description for this extension.</param>
    public SpellCheckerExtensionAttribute(String id, String name, String description)
      : base(id, name, description)
    {
    }
    #endregion
  }
}
