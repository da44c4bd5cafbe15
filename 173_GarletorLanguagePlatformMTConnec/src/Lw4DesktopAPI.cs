/*
 * Describes translation jobs and the calls that create, poll, cancel, remove and read them,
 * through either URL-path requests or a SOAP queue proxy. LWRequest subclasses turn ids or a job
 * descriptor into URL paths. LWRequest_CreateJob also sends a multipart POST body that carries TMX
 * data. LWSoapApi implements the abstract LWAPI contract by handing each call to one queue proxy,
 * whose URL comes from the settings. An LWJobDescriptor returned by CreateJob is the handle that
 * is passed to every later job call.
 */
using System;
using System.IO;
using System.Globalization;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Services.Protocols;

using Garletor.LanguagePlatform.MTConnectors.WelleTix.Proxy;
using Garletor.LanguagePlatform.Core;



namespace Garletor.LanguagePlatform.MTConnectors.WelleTix
{
#pragma warning disable

	/// <summary>
	/// This is the basic structure that identifies a certain job and associated data. 
	/// The job ID is for now the bare minimum of information and every job creation request should return one instance.
	/// The poll path is the identifier used when polling for the job completion status.
	/// </summary>

	class LWJobDescriptor
    {
        #region Properties
        public int JobId { get; set; }
        public string PollingPath { get; set; }
        /// <summary>
        /// Neither constructor sets this, and LWRequest_DownloadFile refuses a descriptor where it
        /// is null or empty.
        /// </summary>
        public string DownloadPath { get; set; }
        #endregion

        /// <summary>
        /// Leaves both paths null; LWSoapApi uses this overload because its calls need only the
        /// numeric id.
        /// </summary>
        public LWJobDescriptor(int id)
        {
            JobId = id;
        }

        public LWJobDescriptor (int id, string pollingPath)
        {
            JobId = id;
            PollingPath = pollingPath;
        }

    }

	/// <summary>
	/// CreateJob returns the descriptor that callers then pass to the cancel, remove, status and
	/// read methods.
	/// </summary>
	abstract class LWAPI
	{
        public abstract string GetUrl(Settings settings);
        public abstract ServerInfo GetServerInfo();
        public abstract LWJobDescriptor CreateJob(LanguagePair languageDirection, string lpId, byte[] tmxData, string dictionary, string touchpointId);
        public abstract void CancelJob(LWJobDescriptor jobId);
        public abstract void RemoveJob(LWJobDescriptor jobId);
        public abstract JobHeader GetJobStatus(LWJobDescriptor jobId);
        public abstract byte[] ReadJob(LWJobDescriptor jobId, bool waitUntilAvailable);
	}

	
	class LWRequest_User : LWRequest
	{
        public override string GetPath()
        {
            return "/v2/user";
        }
	}

	class LWRequest_LPInfo : LWRequest
	{
		private readonly string _LwSrcLngId;
		private readonly string _LwTrgLngId;
		private readonly string _LwLpId;

        public LWRequest_LPInfo(string lwSrcLngId, string lwTrgLngId, string lwLpId)
		{
			_LwSrcLngId = lwSrcLngId;
			_LwTrgLngId = lwTrgLngId;
            _LwLpId = lwLpId;
		}

        public override string GetPath()
        {
			// For example, "en", "de" and "42" give "/v2/lpinfo/en.de/lpid=42".
			return String.Format("/v2/lpinfo/{0}.{1}/lpid={2}", _LwSrcLngId, _LwTrgLngId, _LwLpId);
		}
	}

    class LWRequest_Touchpoint : LWRequest
    {
        private readonly string _LwTouchpointId;

        public LWRequest_Touchpoint(string lwTouchpointId)
        {
            _LwTouchpointId = lwTouchpointId;
        }

        public override string GetPath()
        {
            return String.Format("/v2/touchpoint/{0}/", _LwTouchpointId);
        }
    }

	class LWRequest_InquireJobStatus : LWRequest
	{
		private readonly LWJobDescriptor _JobDescriptor;

        public LWRequest_InquireJobStatus(LWJobDescriptor descriptor)
		{
			_JobDescriptor = descriptor;
		}

        public override string GetPath()
        {
			// Returns the descriptor's polling path unchanged, so a descriptor built without one
			// yields a null path.
			return _JobDescriptor.PollingPath;
		}
	}

	class LWRequest_DownloadFile : LWRequest
	{
		private readonly LWJobDescriptor _JobDescriptor;
        
        public LWRequest_DownloadFile(LWJobDescriptor jobDescriptor)
        {
            // Checks at construction, so a descriptor without a download path fails before any
            // request is built.
            if (string.IsNullOrEmpty(jobDescriptor.DownloadPath))
            {
                throw new InvalidOperationException(PluginResources.EMSG_NoDownloadPath);
            }
            _JobDescriptor = jobDescriptor;
		}

        public override string GetPath()
        {
			return _JobDescriptor.DownloadPath;
		}
	}

	class LWRequest_CreateJob : LWRequest
	{
		private readonly byte[] _TmxData;
		private readonly string _SrcLngId;
		private readonly string _TrgLngId;
		private readonly string _LpId;
		private readonly string _Dictionary;
		private readonly string _TouchpointId;

        public LWRequest_CreateJob(string srcLngId, string trgLngId, string lpId, byte[] tmxData, string dictionary, string touchpointId)
		{
			_TmxData = tmxData;
			_SrcLngId = srcLngId;
			_TrgLngId = trgLngId;
			_LpId = lpId;
			_Dictionary = dictionary;
            _TouchpointId = touchpointId;
		}

		public override string RequestType
		{
			// POST is needed because ExtendRequest writes a multipart body to the request stream.
			get { return "POST"; }
		}

        public override String GetPath()
		{
			string path = "";
            // Without a touchpoint the v1 route is used, for example
            // "/v1/translation-async/file/en.fr/lpid=0/input_format=tmx/output_format=tmx/" when
            // lpId is null. With touchpoint "t1" the v2 route adds "touchpoint_id=t1/".
            if (string.IsNullOrEmpty(_TouchpointId))
            {
                path = string.Format("/v1/translation-async/file/{0}.{1}/lpid={2}/input_format=tmx/output_format=tmx/", _SrcLngId,
                    _TrgLngId, _LpId ?? "0");
            }
            else
            {
                path = string.Format("/v2/translation-async/file/{0}.{1}/lpid={2}/touchpoint_id={3}/input_format=tmx/output_format=tmx/",
                    _SrcLngId, _TrgLngId, _LpId ?? "0", _TouchpointId);
            }
			if (!string.IsNullOrEmpty(_Dictionary))
			{
				// Appended after the trailing slash as its own URL-encoded segment, so "my dict"
				// becomes "dictionary=my+dict/".
				path += "dictionary=" + HttpUtility.UrlEncode(_Dictionary) + "/";
			}
    		
			return path;
		}
	
		protected override void ExtendRequest(HttpWebRequest request)
		{
			// The same boundary must appear in the ContentType header and in every part delimiter
			// written below.
			String boundary = string.Format("LWConnector{0}", new Random().Next()); 

			request.ContentType = string.Format("multipart/form-data; boundary={0}", boundary);
			
			//While this may appear inefficient, it actually makes the code a lot safer
			Stream memoryStream = new MemoryStream();
			// The whole body is assembled in memory first, so its exact length can be set as
			// ContentLength before the request stream is opened.
			try
			{
				StringBuilder builder = new StringBuilder();
				byte[] bytes;

				string filename = "source_file";

				// First part: a plain form field whose value is the single character 3.
				builder.Append("--");
				builder.Append(boundary);
				builder.Append("\r\n");
				builder.Append("Content-Disposition: form-data; name=\"__lw_translation_quality\"");
				builder.Append("\r\n");
				builder.Append("\r\n");
				//3 is the value in the API
				builder.Append("3");
				builder.Append("\r\n");

				builder.Append("--");
				builder.Append(boundary);
				builder.Append("\r\n");
				// Second part: a file field named source_file with filename source_file.tmx. The
				// empty line after its headers ends them, and the raw TMX bytes follow.
				builder.Append("Content-Disposition: form-data; name=\"");
				builder.Append(filename);
				builder.Append("\"; filename=\"");
				builder.Append(filename);
				builder.Append(".tmx\"");
				builder.Append("\r\n");
				builder.Append("Content-Type: application/octet");
				builder.Append("\r\n");
				builder.Append("\r\n");

				bytes = Encoding.UTF8.GetBytes(builder.ToString());
				memoryStream.Write(bytes, 0, bytes.Length);
				// The TMX bytes are written as given, without re-encoding; a null array throws
				// here.
				memoryStream.Write(_TmxData, 0, _TmxData.Length);

				// The closing delimiter ends in "--", which marks the end of the multipart body.
				bytes = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
				memoryStream.Write(bytes, 0, bytes.Length);

				request.ContentLength = memoryStream.Length;
				memoryStream.Position = 0; //Rewind the stream to the beginning for reading

				using (Stream stream = request.GetRequestStream())
				{
					// Copies the buffered body in chunks of 8192 bytes until Read returns 0.
					bytes = new byte[8192];
					int readLength = memoryStream.Read(bytes, 0, 8192);

					while (readLength > 0)
					{
						stream.Write(bytes, 0, readLength);
						readLength = memoryStream.Read(bytes, 0, 8192);
					}
					stream.Close();
				}
			}
			finally
			{
				// Runs in finally, so the buffer is disposed even when writing to the request
				// stream throws.
				if (memoryStream != null)
				{
					memoryStream.Dispose();
				}
			}
		}
	}

	class LWSoapApi : LWAPI
	{
		/// <summary>
		/// Created once in the constructor with its URL set there; every job and server call goes
		/// through it.
		/// </summary>
		private readonly LWQueue _Queue;

		public LWSoapApi(Settings settings)
		{
		    // Checked first because GetUrl dereferences settings.
		    if (settings == null)
		    {
		        throw new ArgumentNullException();
		    }
            _Queue = new LWQueue();
            _Queue.Url = GetUrl(settings);
		}

        public override string GetUrl(Settings settings)
		{
			StringBuilder urlAgent = new StringBuilder(settings.BaseUrl);
			if (settings.Port != 0 && settings.Port != 80)
			{
				urlAgent.Append(":");
				urlAgent.Append(settings.Port.ToString(CultureInfo.InvariantCulture));
			}
			return urlAgent.ToString();
		}

		public override ServerInfo GetServerInfo()
		{
			return _Queue.getServerInfo();
		}

        public override LWJobDescriptor CreateJob(LanguagePair languageDirection, string lpId, byte[] tmxData, string dictionary, string touchpointId)
		{
			JobParam jobParam = new JobParam
			                    	{
			                    		prio = 0
			                    	};

			TranslationContext jobContext = new TranslationContext
			                                {
                                                sourceLangId = Utilities.GetLanguageIdentifier(languageDirection.SourceCulture),
                                                targetLangId = Utilities.GetLanguageIdentifier(languageDirection.TargetCulture), 
			                                    translationQuality = 3, //For some reason this doesn't have an enum available
			                                    encoding = "UTF-8",
			                                    inputFormat = "text/x-tmx",
			                                    outputFormat = "text/x-tmx",
			                                };
			// A dictionary is sent only when it is non-empty, and then as a one-element array.
			if (!String.IsNullOrEmpty(dictionary))
			{
				jobContext.withDictionary = new [] { dictionary };
			}
			int jobId = _Queue.createJob(jobParam, jobContext, tmxData);
            // The descriptor carries only the id, so LWRequest_DownloadFile would throw for it and
            // its polling path is null.
            return new LWJobDescriptor(jobId);
		}

        public override void CancelJob(LWJobDescriptor jobId)
		{
			// Each job method unwraps the descriptor to its numeric id for the proxy call.
			_Queue.cancelJob(jobId.JobId);
		}

        public override void RemoveJob(LWJobDescriptor jobId)
		{
			_Queue.removeJob(jobId.JobId);
		}

        public override JobHeader GetJobStatus(LWJobDescriptor jobId)
		{
			return _Queue.getJobStatus(jobId.JobId);
		}

        public override byte[] ReadJob(LWJobDescriptor jobId, bool waitUntilAvailable)
		{
			// waitUntilAvailable is passed straight through, and the two other arguments are
			// always zero.
			return _Queue.readJob(jobId.JobId, 0, 0, waitUntilAvailable);
		}
	}

#pragma warning restore
}
