using Garletor.ApiClientSdk.StudioBFF.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Text;
using System.IO.Compression;
using System.IO;
using System.Net.Http.Headers;

namespace Garletor.ApiClientSdk.StudioBFF.Bcm
{
    /// <summary>
    /// Splits a multipart response into dependency files. Each part is gunzipped and repacked as a
    /// one-entry zip, returned as base64.
    /// </summary>
    public class DependencyFileProcessor
    {
        private const int BufferSize = 65536; // 64KB chunks for efficient processing
        
        /// <summary>
        /// Extracts the name value from a Content-Disposition header
        /// </summary>
        /// <param name="disposition">The Content-Disposition header value</param>
        /// <returns>The extracted name value, or null if not found</returns>
        private static string ExtractNameValueFromDisposition(string disposition)
        {
            // The search for "name=" is case-sensitive and also matches inside "filename=".
            // Whichever comes first in the header wins.
            if (string.IsNullOrEmpty(disposition))
                return null;
            
            // Find the index of "name="
            int nameIndex = disposition.IndexOf("name=");
            if (nameIndex == -1)
                return null;
            
            // Move index to start of value
            int valueStart = nameIndex + "name=".Length;
            string value = disposition.Substring(valueStart);
            
            // Handle quoted values: name="value"
            if (value.StartsWith("\""))
            {
                // With no closing quote the value keeps its leading quote and the rest of the
                // header.
                int endQuoteIndex = value.IndexOf("\"", 1);
                if (endQuoteIndex > 0)
                {
                    value = value.Substring(1, endQuoteIndex - 1);
                }
            }
            else
            {
                // Handle unquoted value: name=value;
                int delimiterIndex = value.IndexOfAny(new[] { ';', ' ' });
                // A delimiter at index 0 gives an empty result here only if trimming removes it;
                // the value is otherwise returned unchanged.
                if (delimiterIndex > 0)
                {
                    value = value.Substring(0, delimiterIndex);
                }
            }
            
            // Trim whitespace
            value = value.Trim();
            
            return value;
        }

        /// <summary>
        /// Extracts the dependency file ID from the name attribute.
        /// Handles cases like EmbeddedContent_filename or ContentResource_filename->image.png
        /// </summary>
        /// <param name="disposition">The Content-Disposition header value</param>
        /// <returns>The extracted dependency file ID, or null if not found</returns>
        private static string ExtractDependencyFileIdFromName(string disposition)
        {
            // Repeats the parsing in ExtractNameValueFromDisposition and additionally strips the
            // "EmbeddedContent_" prefix.
            if (string.IsNullOrEmpty(disposition))
                return null;
            
            // Find the index of "name=" (case-sensitive)
            int nameIndex = disposition.IndexOf("name=");
            if (nameIndex == -1)
                return null;
            
            // Move index to start of value
            int valueStart = nameIndex + "name=".Length;
            string value = disposition.Substring(valueStart);
            
            // Handle quoted values: name="value"
            if (value.StartsWith("\""))
            {
                int endQuoteIndex = value.IndexOf("\"", 1);
                if (endQuoteIndex > 0)
                {
                    value = value.Substring(1, endQuoteIndex - 1);
                }
            }
            else
            {
                // Handle unquoted value: name=value;
                int delimiterIndex = value.IndexOfAny(new[] { ';', ' ' });
                if (delimiterIndex > 0)
                {
                    value = value.Substring(0, delimiterIndex);
                }
            }
            
            // Handle specific case: EmbeddedContent_filename -> filename
            if (value.StartsWith("EmbeddedContent_"))
            {
                // This branch returns without trimming, unlike the fallback below.
                return value.Substring("EmbeddedContent_".Length);
            }
            
            // For all other cases, return the full name value
            return value.Trim();
        }

        /// <summary>
        /// Processes dependency files from a multipart response where parts use gzip encoding
        /// </summary>
        /// <param name="httpContent">The HTTP content containing the multipart response</param>
        /// <param name="cancellationToken">Cancellation token for the async operation</param>
        /// <returns>List of processed dependency files</returns>
        public static async Task<List<DependencyFile>> ProcessDependencyFilesAsync(HttpContent httpContent, CancellationToken cancellationToken = default)
        {
            // A missing Content-Type compares as null != true and is not rejected here.
            // GetBoundaryFromResponse then throws for it instead.
            if (!httpContent.Headers.ContentType?.ToString().ToLowerInvariant().StartsWith("multipart") == true)
            {
                throw new InvalidOperationException("Expected multipart response");
            }

            string boundary = GetBoundaryFromResponse(httpContent);
            // The whole body is buffered in memory, because parsing needs random access to the
            // bytes.
            var content = await httpContent.ReadAsByteArrayAsync().ConfigureAwait(false);

            var dependencyFiles = new Dictionary<string, string>();
            var parts = ParseMultipartContent(content, boundary);

            foreach (var part in parts)
            {
                var contentDisposition = part.Headers.ContainsKey("Content-Disposition") 
                    ? part.Headers["Content-Disposition"] 
                    : "";
                
                // Skip metadata parts and BCM document parts
                if (contentDisposition.ToLowerInvariant().Contains("metadata") || 
                    IsBcmDocumentPart(contentDisposition))
                {
                    // Any disposition containing "metadata" is skipped, case-insensitively,
                    // anywhere in the header.
                    continue;
                }

                // Extract the dependency file ID from Content-Disposition name attribute
                var dependencyFileId = ExtractDependencyFileIdFromName(contentDisposition);

                // Parts with no name are dropped silently.
                if (!string.IsNullOrEmpty(dependencyFileId))
                {
                    try
                    {
                        var dependencyFileContent = await ProcessDependencyFileContentAsync(part.Content, cancellationToken);
                        // A repeated id overwrites the earlier part, so the last one wins.
                        dependencyFiles[dependencyFileId] = dependencyFileContent;
                    }
                    catch (Exception ex)
                    {
                        // The file id is added to the message, and the original exception stays as
                        // the inner exception.
                        throw new InvalidOperationException($"Failed to process dependency file '{dependencyFileId}': {ex.Message}", ex);
                    }
                }
            }

            // Convert dictionary to DependencyFile list
            var result = new List<DependencyFile>();
            foreach (var kvp in dependencyFiles)
            {
                // Only Id and EmbeddedContent are filled in; the other fields stay null.
                result.Add(new DependencyFile
                {
                    Id = kvp.Key,
                    EmbeddedContent = kvp.Value,
                    Usage = null,
                    Location = null,
                    Name = null,
                    Provider = null
                });
            }

            return result;
        }

        /// <summary>
        /// Checks if a Content-Disposition header indicates a BCM document part
        /// </summary>
        /// <param name="disposition">The Content-Disposition header value</param>
        /// <returns>True if this is a BCM document part, false otherwise</returns>
        private static bool IsBcmDocumentPart(string disposition)
        {
            // A part counts as the document part only when its name parses as a GUID.
            if (string.IsNullOrEmpty(disposition))
            {
                return false;
            }
            
            var nameValue = ExtractNameValueFromDisposition(disposition);
            if (string.IsNullOrEmpty(nameValue))
            {
                return false;
            }
            
            // Check if the name value is a GUID (document ID)
            return Guid.TryParse(nameValue, out _);
        }

        /// <summary>
        /// Processes a single dependency file by decompressing gzip content directly to a zip file
        /// </summary>
        /// <param name="gzipContent">The gzip compressed byte array</param>
        /// <param name="cancellationToken">Cancellation token for the async operation</param>
        /// <returns>Base64 encoded string of the final zip file</returns>
        private static async Task<string> ProcessDependencyFileContentAsync(byte[] gzipContent, CancellationToken cancellationToken)
        {
            // The temp file is deleted in every outcome, including a failure part way through.
            string tempZipPath = null;
            
            try
            {
                // Create a secure, random temp file name to prevent collisions
                string randomFileName = Path.GetRandomFileName();
                tempZipPath = Path.Combine(Path.GetTempPath(), randomFileName);
                
                // Direct streaming pipeline: decompress gzip and write to zip file
                await DecompressGzipAndCreateZipAsync(gzipContent, tempZipPath, cancellationToken);
                
                // Read the zip file and convert to base64
                return ConvertZipFileToBase64(tempZipPath);
            }
            finally
            {
                // Clean up temporary file
                CleanupTempFile(tempZipPath);
            }
        }

        /// <summary>
        /// Decompresses gzip content and creates a zip file directly using streaming (single-gzip only)
        /// </summary>
        private static async Task DecompressGzipAndCreateZipAsync(byte[] gzipContent, string tempZipPath, CancellationToken cancellationToken)
        {
            // The zip is written with leaveOpen true, but the file stream is still disposed by its
            // own using block. Disposal runs in reverse order, so the archive finishes writing
            // before the file closes.
            using (var gzipStream = new GZipStream(new MemoryStream(gzipContent), CompressionMode.Decompress))
            using (var fileStream = new FileStream(tempZipPath, FileMode.Create, FileAccess.Write, FileShare.None, BufferSize, true))
            using (var zipArchive = new ZipArchive(fileStream, ZipArchiveMode.Create, true))
            {
                // Create entry with meaningful default name (we can't extract original name from decompressed content)
                var entry = zipArchive.CreateEntry("decompressedData", System.IO.Compression.CompressionLevel.Optimal);
                using (var entryStream = entry.Open())
                {
                    // Direct streaming: gzip decompressed -> zip entry stream
                    await StreamWithSizeMonitoringAsync(gzipStream, entryStream, cancellationToken);
                }
            }
        }

        /// <summary>
        /// Streams content from source to destination
        /// </summary>
        private static async Task StreamWithSizeMonitoringAsync(Stream source, Stream destination, CancellationToken cancellationToken)
        {
            // Copies in 64 KB chunks and honours cancellation on every read and write.
            var buffer = new byte[BufferSize];
            int bytesRead;
            while ((bytesRead = await source.ReadAsync(buffer, 0, buffer.Length, cancellationToken)) > 0)
            {
                await destination.WriteAsync(buffer, 0, bytesRead, cancellationToken);
            }
        }

        /// <summary>
        /// Converts a zip file to base64 string
        /// </summary>
        private static string ConvertZipFileToBase64(string zipFilePath)
        {
            return Convert.ToBase64String(File.ReadAllBytes(zipFilePath));
        }

        /// <summary>
        /// Cleans up temporary file with error handling
        /// </summary>
        private static void CleanupTempFile(string tempFilePath)
        {
            // A null path means the temp path was never assigned, so there is nothing to delete.
            if (string.IsNullOrEmpty(tempFilePath))
                return;
                
            try
            {
                if (File.Exists(tempFilePath))
                    File.Delete(tempFilePath);
            }
            catch
            {
                // Ignore cleanup failures
            }
        }

        /// <summary>
        /// Gets the boundary from the HTTP response
        /// </summary>
        private static string GetBoundaryFromResponse(HttpContent content)
        {
            var boundary = content.Headers.ContentType?.Parameters
                ?.FirstOrDefault(p => p.Name == "boundary")?.Value;
            
            if (string.IsNullOrEmpty(boundary))
            {
                throw new InvalidOperationException("Boundary not found in multipart content type");
            }

            // Surrounding quotes are removed, so boundary="abc" gives abc.
            return boundary.Trim('"');
        }

        /// <summary>
        /// Parses multipart content and extracts individual parts
        /// </summary>
        private static List<MultipartPart> ParseMultipartContent(byte[] content, string boundary)
        {
            var parts = new List<MultipartPart>();
            // A body with no opening delimiter gives an empty list.
            var boundaryBytes = Encoding.UTF8.GetBytes("--" + boundary);
            var endBoundaryBytes = Encoding.UTF8.GetBytes("--" + boundary + "--");
            
            int pos = 0;
            
            // Skip to first boundary
            pos = FindBytes(content, boundaryBytes, pos);
            if (pos == -1) return parts;
            
            pos += boundaryBytes.Length;

            // Process each part - content is binary safe, no encoding issues
            while (pos < content.Length)
            {
                // Skip CRLF after boundary
                if (pos < content.Length - 1 && content[pos] == '\r' && content[pos + 1] == '\n')
                    pos += 2;

                // Find double CRLF that separates headers from content
                int headersEndPos = FindBytes(content, new byte[] { 13, 10, 13, 10 }, pos); // CRLF CRLF
                // A part missing its blank header line stops the parse, and the parts gathered so
                // far are returned.
                if (headersEndPos == -1) break;

                // Parse headers - only this part needs text encoding
                var headerBytes = new byte[headersEndPos - pos];
                Array.Copy(content, pos, headerBytes, 0, headersEndPos - pos);
                var headersText = Encoding.UTF8.GetString(headerBytes);
                var headers = ParseHeaders(headersText);
                
                // Moves past the four bytes of CRLFCRLF.
                pos = headersEndPos + 4; // Skip CRLFCRLF

                // Find next boundary - content remains binary
                int nextBoundaryPos = FindBytes(content, boundaryBytes, pos);
                if (nextBoundaryPos == -1) 
                {
                    // Check for end boundary
                    nextBoundaryPos = FindBytes(content, endBoundaryBytes, pos);
                    if (nextBoundaryPos == -1) break;
                }

                // Extract part content - exclude trailing CRLF before boundary
                int contentLength = nextBoundaryPos - pos;
                // The CRLF before a delimiter belongs to the delimiter, not the content.
                // Zero-length content is allowed.
                if (contentLength >= 2 && content[nextBoundaryPos - 2] == '\r' && content[nextBoundaryPos - 1] == '\n')
                    contentLength -= 2; // Remove trailing CRLF

                var partContent = new byte[contentLength];
                Array.Copy(content, pos, partContent, 0, contentLength);

                parts.Add(new MultipartPart
                {
                    Headers = headers,
                    Content = partContent
                });

                // Move to next boundary
                if (FindBytes(content, endBoundaryBytes, nextBoundaryPos) == nextBoundaryPos)
                    break; // End boundary found
                
                pos = nextBoundaryPos + boundaryBytes.Length;
            }

            return parts;
        }

        /// <summary>
        /// Finds the first occurrence of a byte pattern in a byte array
        /// </summary>
        private static int FindBytes(byte[] haystack, byte[] needle, int startIndex)
        {
            // Naive O(n·m) search. With startIndex past the end, the loop does not run and -1 is
            // returned.
            for (int i = startIndex; i <= haystack.Length - needle.Length; i++)
            {
                bool found = true;
                for (int j = 0; j < needle.Length; j++)
                {
                    if (haystack[i + j] != needle[j])
                    {
                        found = false;
                        break;
                    }
                }
                if (found)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Parses headers string into a dictionary
        /// </summary>
        private static Dictionary<string, string> ParseHeaders(string headersText)
        {
            // Header names are matched case-insensitively, and a repeated header keeps its last
            // value.
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var lines = headersText.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var line in lines)
            {
                var colonIndex = line.IndexOf(':');
                // A line whose colon is missing or at index 0 is ignored.
                if (colonIndex > 0)
                {
                    var headerName = line.Substring(0, colonIndex).Trim();
                    var headerValue = line.Substring(colonIndex + 1).Trim();
                    headers[headerName] = headerValue;
                }
            }

            return headers;
        }

        /// <summary>
        /// Represents a part in multipart content with binary content support
        /// </summary>
        private class MultipartPart
        {
            public Dictionary<string, string> Headers { get; set; } = new Dictionary<string, string>();
            public byte[] Content { get; set; }
        }
    }
}
