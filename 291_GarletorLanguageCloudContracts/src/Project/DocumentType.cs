/*
 * Lists six document categories; GENERIC_TEXT comes first, so it is zero and the default value.
 */
using System;

namespace Garletor.LanguageCloud.Contracts.Project;

/// <summary>
/// Enum DocumentType 
/// </summary>
public enum DocumentType
{
    GENERIC_TEXT,
    MEDICAL,
    BUSINESS,
    TRAVEL,
    HIGH_TECH,
    AUTOMOTIVE
}
