/*
 * Wraps a loaded email so the filter can read and replace its subject and body and then save it.
 * The input file's extension picks the load options. Unless a caller sets SaveOptions first, it
 * also picks the save format, so the message is written back as the kind of file it came from. The
 * body is read and written through whichever property matches the body type, and disposing
 * releases the underlying message.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Aspose.Email;
using Aspose.Email.Mapi;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.Email.Common
{
    internal class EmailMessage : IDisposable
    {
        private bool _isDisposed;
        private MailMessage _message;
        /// <summary>
        /// Lowercased extension without its dot, e.g. "Note.MSG" gives "msg"; both option lookups
        /// switch on it.
        /// </summary>
        private readonly string _inputFileExtension;

        public string Subject
        {
            get => _message.Subject;
            set => _message.Subject = value;
        }

        /// <summary>
        /// Null when the message has no sender.
        /// </summary>
        public string From => _message.From?.DisplayName;

        /// <summary>
        /// Display names joined with "; ", e.g. recipients Ann and Bob give "Ann; Bob"; no
        /// recipients give an empty string.
        /// </summary>
        public string Cc => string.Join("; ",_message.CC.Select(e => e.DisplayName));

        public string To => string.Join("; ",_message.To.Select(e => e.DisplayName));

        public BodyContentType BodyType => _message.BodyType;

        public string Body
        {
            get
            {
                // Plain-text bodies live in Body and HTML bodies in HtmlBody; any other body type
                // reads as null.
                switch (BodyType)
                {
                    case BodyContentType.PlainText:
                        return _message.Body;
                    case BodyContentType.Html:
                        return _message.HtmlBody;
                }

                return null;
            }
            set
            {
                // Writes go to the same property the getter reads, and for any other body type the
                // value is dropped.
                switch (BodyType)
                {
                    case BodyContentType.PlainText:
                        _message.Body = value;
                        break;
                    case BodyContentType.Html:
                        _message.HtmlBody = value;
                        break;
                }
            }
        }

        public int NoOfAttachments => _message.Attachments.Count;

        /// <summary>
        /// When left null, the first save fills it from the extension and later saves reuse it.
        /// </summary>
        public SaveOptions SaveOptions { get; set; }


        public EmailMessage(string inputFile)
        {
            _inputFileExtension = Path.GetExtension(inputFile)?.ToLowerInvariant().Substring(1);
            // Loading happens in the constructor, so an unsupported extension throws here before
            // any other member is used.
            _message = MailMessage.Load(inputFile, GetLoadOptionsByExtension());
        }

        public void SaveToFile(string outputFilePath)
        {
            // A value set by the caller, such as the preview's HTML options, takes precedence over
            // the extension default.
            if (SaveOptions == null)
            {
                SaveOptions = GetSaveOptionsByExtension();
            }
            _message.Save(outputFilePath, SaveOptions);
        }

        public void SaveToStream(Stream outputStream)
        {
            if (SaveOptions == null)
            {
                SaveOptions = GetSaveOptionsByExtension();
            }
            _message.Save(outputStream, SaveOptions);
        }

        private LoadOptions GetLoadOptionsByExtension()
        {
            switch (_inputFileExtension.ToLower(CultureInfo.InvariantCulture)) {
                case "eml":
                    // EML input is decoded with UTF-8 as the preferred text encoding.
                    return new EmlLoadOptions
                    {
                        PreferredTextEncoding = System.Text.Encoding.UTF8
                    };
                case "emlx":
                    return new EmlxLoadOptions();
                // OFT and MSG files share load options, and on save both are written in Unicode
                // Outlook message format.
                case "oft":
                case "msg":
                    return new MsgLoadOptions();
                default: throw new FileTypeSupportException("File type not supported");
            }
        }

        private SaveOptions GetSaveOptionsByExtension()
        {
            switch (_inputFileExtension.ToLower(CultureInfo.InvariantCulture))
            {
                case "eml":
                    return new EmlSaveOptions(MailMessageSaveType.EmlFormat);
                case "emlx":
                    return new EmlSaveOptions(MailMessageSaveType.EmlxFormat);
                case "oft":
                case "msg":
                    return new MsgSaveOptions(MailMessageSaveType.OutlookMessageFormatUnicode); 
                default: throw new FileTypeSupportException("File type not supported");
            }
        }

        public void Dispose()
        {
            Dispose(true); 
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls are no-ops once the flag is set.
            if(_isDisposed)
                return;

            if (disposing)
            {
                _message?.Dispose();
                _message = null;
            }
            _isDisposed = true;
        }
    }
}
