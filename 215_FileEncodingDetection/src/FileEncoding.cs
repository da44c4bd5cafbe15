/*
 * Works out a file's text encoding and line-break style by reading it directly. Detect opens the
 * file once, takes the first four bytes for a byte-order-mark check, then scans from the start for
 * the first CR or LF. A recognised BOM gives a Certain code page. Without one, a separate stream
 * goes to EncodingDetector, and its answer counts as Likely when it shares a code page with the
 * caller's suggestion, otherwise as a Guess.
 */
using System.IO;
using System.Globalization;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;
using ManagedCompactEncodingDetector;

namespace FileEncodingDetection
{
    public static class FileEncoding
    {
        /// <summary>
        /// Returns 0 when the culture or its TextInfo is null.
        /// </summary>
        public static int GetDefaultAnsiCodepage(CultureInfo cultureInfo)
        {
            if (cultureInfo != null && cultureInfo.TextInfo != null)
            {
                return cultureInfo.TextInfo.ANSICodePage;
            }
            return 0;
        }

        /// <summary>
        /// Same as the full overload, but drops the UTF-8 BOM flag.
        /// </summary>
        public static Pair<Codepage, DetectionLevel> Detect(string filePath, Encoding suggestedEncoding, out string lineBreakType)
        {
            bool detectUTF8BOM;
            return Detect(filePath, suggestedEncoding, out lineBreakType, out detectUTF8BOM);
        }

        public static Pair<Codepage, DetectionLevel> Detect(
            string filePath, Encoding suggestedEncoding, out string lineBreakType, out bool hasUTF8BOM)
        {
            var result = new Pair<Codepage, DetectionLevel>(null, DetectionLevel.Unknown);
            // Stays CRLF when the file has no CR or LF at all.
            lineBreakType = "\r\n";
            hasUTF8BOM = false;

            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // A stream that cannot seek skips all detection, so the result stays (null,
                // Unknown).
                if (fileStream.CanSeek)
                {
                    // In a file shorter than four bytes, the unread positions stay zero for the
                    // BOM checks below.
                    byte[] buffer = new byte[4];
                    fileStream.Read(buffer, 0, 4);
                    fileStream.Seek(0, SeekOrigin.Begin);
                    bool detected = true;
                    byte[] buf = new byte[1024];
                    // Holds the absolute file position of buf[0], so the byte after a CR at
                    // buf[index] lies at offset + index + 1.
                    int offset = 0;
                    int read = fileStream.Read(buf, 0, 1024);
                    while (read != 0)
                    {
                        int index;
                        for (index = 0; index < read; index++)
                        {
                            if (buf[index] == '\r')
                            {
                                // A CR can be the last byte of a chunk, so the next bytes are read
                                // from the file itself rather than from buf.
                                fileStream.Seek(offset + index + 1, SeekOrigin.Begin);
                                byte[] b = new byte[2];
                                fileStream.Read(b, 0, 2);
                                // The zero-then-LF case matches UTF-16LE text, where CR LF is
                                // stored as 0D 00 0A 00: the bytes after 0D are 00 and 0A.
                                if (b[0] == '\n' || (b[0] == '\0' && b[1] == '\n'))
                                {
                                    lineBreakType = "\r\n";
                                    detected = false;
                                    break;
                                }

                                lineBreakType = "\r";
                                detected = false;
                                break;
                            }
                            else if (buf[index] == '\n')
                            {
                                lineBreakType = "\n";
                                detected = false;
                                break;
                            }
                        }

                        // Only the first line break found decides the result.
                        if (!detected)
                        {
                            break;
                        }
                        
                        offset += 1024;
                        read = fileStream.Read(buf, 0, 1024);
                    }
                    // The BOM is tested after this stream is closed, and any further detection
                    // opens a new stream.
                    fileStream.Close();

                    // Examine the first four bytes. This should be enough to determine the encoding.
                    if (buffer[0] == 0xef && buffer[1] == 0xbb && buffer[2] == 0xbf)
                    {
                        result.First = new Codepage(Encoding.GetEncoding(65001));
                        result.Second = DetectionLevel.Certain;
                        hasUTF8BOM = true;
                    }
                    else if (buffer[0] == 0x00 && buffer[1] == 0x00 && buffer[2] == 0xfe && buffer[3] == 0xff)
                    {
                        result.First = new Codepage(Encoding.GetEncoding(12001));
                        result.Second = DetectionLevel.Certain;
                    }
                    else if (buffer[0] == 0xff && buffer[1] == 0xfe && buffer[2] == 0x00 && buffer[3] == 0x00)
                    {
                        result.First = new Codepage(Encoding.GetEncoding(12000));
                        result.Second = DetectionLevel.Certain;
                    }
                    else if (buffer[0] == 0xff && buffer[1] == 0xfe)
                    {
                        result.First = new Codepage(Encoding.GetEncoding(1200));
                        result.Second = DetectionLevel.Certain;
                    }
                    else if (buffer[0] == 0xfe && buffer[1] == 0xff)
                    {
                        result.First = new Codepage(Encoding.GetEncoding(1201));
                        result.Second = DetectionLevel.Certain;
                    }
                    else
                    {
                        var detect = new EncodingDetector();
                        Encoding detectedEncoding;
                        // An empty file is never passed to the detector, so detectedEncoding is
                        // null.
                        using (FileStream fs = File.OpenRead(filePath))
                        {
                            detectedEncoding = fs.Length != 0 ? detect.Detect(fs) : null;
                            // For example, a suggested encoding with code page 1252 and a detected
                            // one with 1252 keep the suggested instance at Likely.
                            if (SameEncodings(suggestedEncoding, detectedEncoding))
                            {
                                result.First = new Codepage(suggestedEncoding);
                                result.Second = DetectionLevel.Likely;
                            }
                        }

                        // The detector's answer is used only when no match with the suggestion was
                        // set. If both are missing, the result stays (null, Unknown).
                        if (result.First == null && detectedEncoding != null)
                        {
                            result.First = new Codepage(detectedEncoding);
                            result.Second = DetectionLevel.Guess;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Compares only code pages, and a null on either side counts as different.
        /// </summary>
        static bool SameEncodings(Encoding suggestedEncoding, Encoding potentialEncoding)
        {
            if (potentialEncoding == null || suggestedEncoding == null)
            {
                return false;
            }

            return (potentialEncoding.CodePage == suggestedEncoding.CodePage);
        }
    }
}
