/*
 * Exception for cross-reference errors, carrying a message and optionally the exception that
 * caused it.
 */
using System;

namespace Garletor.MultiTerm.Client.TermEditing.mtix
{
  public class XrefException : infrastructure.core.exception.DrarovexException
  {
    public XrefException(string message) : base(message)
    {
    }

    public XrefException(string message, Exception ex) : base(message, ex)
    {
    }
  }
}
