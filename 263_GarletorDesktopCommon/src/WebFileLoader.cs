using System;
using System.IO;
using System.Net;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Keeps a local copy of a file served over the web: tells whether the server holds a newer
	/// version, and downloads it, reporting progress.
	/// </summary>
	public class WebFileLoader
	{
		private const int BufferSize = 8192;

		public delegate void ProgressEventHandler(int percent);

		public event ProgressEventHandler Progress;

		/// <summary>
		/// True when the file at <paramref name="url"/> exists and is newer than
		/// <paramref name="localFile"/>, or the local file is missing. Throws when the server
		/// cannot be reached or does not have the file.
		/// </summary>
		public bool CheckForFileUpdate(string url, string localFile)
		{
			WebRequest request = WebRequest.Create(url);
			request.Method = request is FileWebRequest ? WebRequestMethods.File.DownloadFile : "HEAD";
			using (WebResponse response = request.GetResponse())
			{
				if (!File.Exists(localFile))
				{
					return true;
				}
				// Web servers give times to the second, so finer parts are not compared.
				return ToSeconds(GetLastModified(response, url)) > ToSeconds(File.GetLastWriteTimeUtc(localFile));
			}
		}

		/// <summary>
		/// Downloads the file at <paramref name="url"/> to <paramref name="localFile"/>; the local
		/// file is replaced only once the whole file has arrived.
		/// </summary>
		public void UpdateFile(string url, string localFile)
		{
			string directory = Path.GetDirectoryName(Path.GetFullPath(localFile));
			Directory.CreateDirectory(directory);
			string tempFile = localFile + ".download";
			WebRequest request = WebRequest.Create(url);
			using (WebResponse response = request.GetResponse())
			{
				long length = response.ContentLength;
				using (Stream input = response.GetResponseStream())
				using (Stream output = File.Create(tempFile))
				{
					byte[] buffer = new byte[BufferSize];
					long total = 0;
					int read;
					OnProgress(0);
					while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
					{
						output.Write(buffer, 0, read);
						total += read;
						if (length > 0)
						{
							OnProgress((int)Math.Min(100, total * 100 / length));
						}
					}
				}
				if (File.Exists(localFile))
				{
					File.Delete(localFile);
				}
				File.Move(tempFile, localFile);
				File.SetLastWriteTimeUtc(localFile, GetLastModified(response, url));
			}
			OnProgress(100);
		}

		protected virtual void OnProgress(int percent)
		{
			Progress?.Invoke(percent);
		}

		private static long ToSeconds(DateTime time)
		{
			return time.Ticks / TimeSpan.TicksPerSecond;
		}

		private static DateTime GetLastModified(WebResponse response, string url)
		{
			HttpWebResponse http = response as HttpWebResponse;
			if (http != null)
			{
				return http.LastModified.ToUniversalTime();
			}
			Uri uri = new Uri(url);
			return uri.IsFile ? File.GetLastWriteTimeUtc(uri.LocalPath) : DateTime.UtcNow;
		}
	}
}
