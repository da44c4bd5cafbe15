/*
 * Declares name-format codes with explicit integer values. The numbering skips 5, 6 and 11, so
 * casting any of those integers gives a value with no named member.
 */
using Microsoft.Win32.SafeHandles;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;

namespace Garletor.ProjectApi.Implementation
{
  #region Enums

  public enum EXTENDED_NAME_FORMAT
  {
    NameUnknown = 0,
    NameFullyQualifiedDN = 1,
    NameSamCompatible = 2,
    NameDisplay = 3,
    NameUniqueId = 4,
    NameCanonical = 7,
    NameUserPrincipal = 8,
    NameCanonicalEx = 9,
    NameServicePrincipal = 10,
    NameDnsDomain = 12
  }

  #endregion
}
