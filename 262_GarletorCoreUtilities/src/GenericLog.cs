using System;
using System.Globalization;
using log4net;

namespace Garletor.Core.Utilities
{
    /// <summary>
    /// Provides standard log4net logging interface using generics. Provides
    /// the ability to wrap the application's, library's or service's logging 
    /// behavior simpler and allow methodology changes without breaking clients
    /// in the future. 
    /// </summary>
    public class GenericLog<T>
    {
        /// <summary>
        /// Provides context-based class name for logger.
        /// </summary>
        public GenericLog()
        {
        }

        // LogManager has a private collection of ILoggers indexed by Type, 
        // but GetLogger internally checks to see if it contains the Type object
        // before returning the logger to the caller - thus we don't need to
        // store the object in a member variable.
        private readonly ILog _logger = LogManager.GetLogger(typeof(T));

        /// <summary>
        /// Gets the underlying logger.
        /// </summary>
        public ILog Logger
        {
            get
            {
                // This is the same instance the wrapper methods use, for callers that need log4net
                // features not wrapped here.
                return _logger;
            }
        }

        #region Information logging methods

        /// <summary>
        /// Delegates to the underlying loggers InfoFormat method
        /// after using string.format and CultureInfo.InvariantCulture to format the string.
        /// </summary>
        /// <param name="message">Message text.</param>
        public void Info(String message)
        {
            // Unlike the format overloads, a null message is passed through to log4net rather than
            // dropped.
            _logger.Info(message);
        }

        /// <summary>
        /// Delegates to the underlying loggers InfoFormat method
        /// after using string.format and CultureInfo.InvariantCulture to format the string.
        /// </summary>
        /// <param name="format">Message format specifier.</param>
        /// <param name="value">The content of the InfoFormat message.</param>
        public void InfoFormat(string format, string value)
        {
            // If the format or any value is null, nothing is logged, with no error; this holds for
            // every format overload.
            if (format != null && value != null)
            {
                // InvariantCulture keeps numbers and dates the same on every machine, e.g. 1.5
                // never becomes "1,5".
                _logger.Info(String.Format(CultureInfo.InvariantCulture, format, value));
            }
        }

        /// <summary>
        /// Delegates to the underlying loggers InfoFormat method
        /// after using string.format and CultureInfo.InvariantCulture to format the string.
        /// </summary>
        /// <param name="format">Message format specifier.</param>
        /// <param name="value1">First value in InfoFormat message specifier.</param>
        /// <param name="value2">Second value in InfoFormat message specifier.</param>
        public void InfoFormat(string format, string value1, string value2)
        {
            // String arguments bind to this overload; mixed types go to the params version.
            if (format != null && value1 != null && value2 != null)
            {
                _logger.Info(String.Format(CultureInfo.InvariantCulture, format, value1, value2));
            }
        }

        /// <summary>
        /// Delegates to the underlying loggers InfoFormat method
        /// after using string.format and CultureInfo.InvariantCulture to format the string.
        /// </summary>
        /// <param name="format">Message format specifier.</param>
        /// <param name="value1">First value in InfoFormat message specifier.</param>
        /// <param name="value2">Second value in InfoFormat message specifier.</param>
        /// <param name="value3">Third value in InfoFormat message specifier.</param>
        public void InfoFormat(string format, string value1, string value2, string value3)
        {
            if (format != null && value1 != null && value2 != null && value3 != null)
            {
                _logger.Info(String.Format(CultureInfo.InvariantCulture, format, value1, value2, value3));
            }
        }

        /// <summary>
        /// Delegates to the underlying loggers InfoFormat method
        /// after using string.format and CultureInfo.InvariantCulture to format the string.
        /// </summary>
        /// <param name="format">Message format specifier.</param>
        /// <param name="values">Values in InfoFormat message specifier.</param>
        public void InfoFormat(string format, params object[] values)
        {
            // String.Format throws FormatException if the format refers to an index past the
            // supplied values, e.g. "{1}" with one value.
            if (format != null && values != null)
            {
                _logger.Info(String.Format(CultureInfo.InvariantCulture, format, values));
            }
        }
        #endregion

        #region Error logging methods

        /// <summary>
        /// Delegates to the underlying loggers ErrorFormat method
        /// after using string.format and CultureInfo.InvariantCulture to format the string.
        /// </summary>
        /// <param name="message">Message text.</param>
        public void Error(String message)
        {
            _logger.Error(message);
        }

        /// <summary>
        /// Delegates to the underlying loggers ErrorFormat method
        /// after using string.format and CultureInfo.InvariantCulture to format the string.
        /// </summary>
        /// <param name="e">Exception to add to the Error message.</param>
        public void Error(Exception e)
        {
            // A null exception logs nothing.
            if (e != null)
            {
                // The exception's own Message becomes the log text, with the exception attached
                // for its stack trace.
                Error(e.Message, e);
            }
        }

        /// <summary>
        /// Delegates to the underlying loggers ErrorFormat method
        /// after using string.format and CultureInfo.InvariantCulture to format the string.
        /// </summary>
        /// <param name="message">Message text.</param>
        /// <param name="e">Exception to add to the Error message.</param>
        public void Error(String message, Exception e)
        {
            // Both are required; a message without an exception is dropped here, so use
            // Error(string) for that case.
            if (message != null && e != null)
            {
                _logger.Error(message, e);
            }
        }

        /// <summary>
        /// Delegates to the underlying loggers ErrorFormat method
        /// after using string.format and CultureInfo.InvariantCulture to format the string.
        /// </summary>
        /// <param name="format">Message format specifier.</param>
        /// <param name="value">Values in ErrorFormat message specifier.</param>
        public void ErrorFormat(string format, string value)
        {
            if (format != null && value != null)
            {
                _logger.Error(String.Format(CultureInfo.InvariantCulture, format, value));
            }
        }

        /// <summary>
        /// Delegates to the underlying loggers ErrorFormat method
        /// after using string.format and CultureInfo.InvariantCulture to format the string.
        /// </summary>
        /// <param name="format">Message format specifier.</param>
        /// <param name="value1">First value in ErrorFormat message specifier.</param>
        /// <param name="value2">Second value in ErrorFormat message specifier.</param>
        public void ErrorFormat(string format, string value1, string value2)
        {
            if (format != null && value1 != null && value2 != null)
            {
                _logger.Error(String.Format(CultureInfo.InvariantCulture, format, value1, value2));
            }
        }

        /// <summary>
        /// Delegates to the underlying loggers ErrorFormat method
        /// after using string.format and CultureInfo.InvariantCulture to format the string.
        /// </summary>
        /// <param name="format">Message format specifier.</param>
        /// <param name="value1">First value in ErrorFormat message specifier.</param>
        /// <param name="value2">Second value in ErrorFormat message specifier.</param>
        /// <param name="value3">Third value in ErrorFormat message specifier.</param>
        public void ErrorFormat(string format, string value1, string value2, string value3)
        {
            if (format != null && value1 != null && value2 != null && value3 != null)
            {
                _logger.Error(String.Format(CultureInfo.InvariantCulture, format, value1, value2, value3));
            }
        }

        /// <summary>
        /// Delegates to the underlying loggers ErrorFormat method
        /// after using string.format and CultureInfo.InvariantCulture to format the string.
        /// </summary>
        /// <param name="format">Message format specifier.</param>
        /// <param name="values">Values in ErrorFormat message specifier.</param>
        public void ErrorFormat(string format, params object[] values)
        {
            if (format != null && values != null)
            {
                _logger.Error(String.Format(CultureInfo.InvariantCulture, format, values));
            }
        }

        #endregion

        #region Warning logging methods

        /// <summary>
        /// Delegates to the underlying loggers WarnFormat method
        /// after using string.format and CultureInfo.InvariantCulture to format the string.
        /// </summary>
        /// <param name="message">Message text.</param>
        public void Warn(String message)
        {
            _logger.Warn(message);
        }

        /// <summary>
        /// Delegates to the underlying loggers WarnFormat method
        /// after using string.format and CultureInfo.InvariantCulture to format the string.
        /// </summary>
        /// <param name="format">Message format specifier.</param>
        /// <param name="value">Values in WarnFormat message specifier.</param>
        public void WarnFormat(string format, string value)
        {
            if (format != null && value != null)
            {
                // This goes through the Logger property, which returns the same instance as
                // _logger.
                Logger.Warn(String.Format(CultureInfo.InvariantCulture, format, value));
            }
        }

        /// <summary>
        /// Delegates to the underlying loggers WarnFormat method
        /// after using string.format and CultureInfo.InvariantCulture to format the string.
        /// </summary>
        /// <param name="format">Message format specifier.</param>
        /// <param name="value1">First value in WarnFormat message specifier.</param>
        /// <param name="value2">Second value in WarnFormat message specifier.</param>
        public void WarnFormat(string format, string value1, string value2)
        {
            if (format != null && value1 != null && value2 != null)
            {
                _logger.Warn(String.Format(CultureInfo.InvariantCulture, format, value1, value2));
            }
        }

        /// <summary>
        /// Delegates to the underlying loggers WarnFormat method
        /// after using string.format and CultureInfo.InvariantCulture to format the string.
        /// </summary>
        /// <param name="format">Message format specifier.</param>
        /// <param name="value1">First value in WarnFormat message specifier.</param>
        /// <param name="value2">Second value in WarnFormat message specifier.</param>
        /// <param name="value3">Third value in WarnFormat message specifier.</param>
        public void WarnFormat(string format, string value1, string value2, string value3)
        {
            if (format != null && value1 != null && value2 != null && value3 != null)
            {
                _logger.Warn(String.Format(CultureInfo.InvariantCulture, format, value1, value2, value3));
            }
        }

        /// <summary>
        /// Delegates to the underlying loggers WarnFormat method
        /// after using string.format and CultureInfo.InvariantCulture to format the string.
        /// </summary>
        /// <param name="format">Message format specifier.</param>
        /// <param name="values">Values in WarnFormat message specifier.</param>
        public void WarnFormat(string format, params object[] values)
        {
            if (format != null && values != null)
            {
                _logger.Warn(String.Format(CultureInfo.InvariantCulture, format, values));
            }
        }

        #endregion
    }
}
