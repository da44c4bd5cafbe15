/*
 * Exception for a wrong settings file, deriving from ApplicationException, with or without a
 * message.
 */
using System;

namespace Garletor.Verification.Api
{
    public class WrongSettingsFileException : ApplicationException
    {
        public WrongSettingsFileException()
        { }

        public WrongSettingsFileException(String message)
            : base(message)
        { }
    }
}
