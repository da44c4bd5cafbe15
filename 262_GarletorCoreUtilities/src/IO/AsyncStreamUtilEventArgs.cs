using System;
using System.IO;

namespace Garletor.Core.Utilities.IO
{
    /// <summary>
    /// Holds result information from AsyncStreamUtil operations.
    /// </summary>
    public sealed class AsyncStreamUtilEventArgs : EventArgs, IDisposable
    {
        #region fields

        // events are immutable
        private readonly Exception _exception;
        /// <summary>
        /// Whatever was passed to ReadToEnd as userState, returned unchanged so handlers can tell
        /// transfers apart.
        /// </summary>
        private readonly object _correlationState;
        private readonly long? _bytesRead;
        private readonly long? _numberOfReads;

        // otherwise static members accessing is not
        // thread-safe and can lead to other "bad" but
        // still deadlock-free results. Stream operations
        // are not thread-safe, but are deadlock free due to
        // invariant streams.
        private bool _disposed;
        private Stream _sourceStream;
        private Stream _destinationStream;
        private readonly bool _ownsStreams;

        #endregion

        #region properties
        /// <summary>
        /// Clients can set a user supplied parameter to the
        /// event invoker and at the end of the transfer it 
        /// will be passed back to subscribers.
        /// </summary>
        public object CorrelationState
        {
            get
            {
                return _correlationState;
            }
        }

        /// <summary>
        /// Whether or not the transfer resulted
        /// in an exception during the transfer.
        /// </summary>
        public bool IsError
        {
            get
            {
                return _exception != null;
            }
        }

        /// <summary>
        /// Exception that occurred causing the transfer to abort.
        /// </summary>
        public Exception Exception
        {
            get
            {
                return _exception;
            }
        }

        /// <summary>
        /// Bytes read during the operation.
        /// </summary>
        public long BytesRead
        {
            get
            {
                // A null count, as from the private constructor, is reported as Int64.MinValue
                // rather than 0.
                if (_bytesRead != null)
                {
                    return _bytesRead.Value;
                }
                return Int64.MinValue; 
            }
        }

        /// <summary>
        /// Number of asynchronous read operations (even reads of a zero-length array).
        /// </summary>
        public long NumberOfReads
        {
            get
            {
                if (_numberOfReads != null)
                {
                    return _numberOfReads.Value;
                }
                return Int64.MinValue;
            }
        }

        /// <summary>
        /// Source stream for the transfer.
        /// </summary>
        public Stream SourceStream
        {
            get { return _sourceStream; } 
        }

        /// <summary>
        /// Destination stream for the transfer.
        /// </summary>
        public Stream DestinationStream
        {
            get { return _destinationStream; }
        }

        #endregion


        #region methods
        /// <summary>
        /// Streams can be closed by the client either in the 
        /// AsyncStreamUtilevent handler (client could use using() around the result args 
        /// and result will be disposed at end of code block, or call dispose which 
        /// will call closeStreams if if required.
        /// </summary>
        public void Dispose()
        {
            // This closes the streams only if ownsStreams was true; otherwise the caller keeps
            // them open.
            _closeStreams(true);
        }

        // ensures streams are cleaned and procedures for Dispose/Close are called if 
        // subscribers fail to do so (dangerous to do so though because may not be enough
        // information present to close streams, etc., so if you use this object please
        // pass in true for the ownsStreams parameter, and this will be checked and called during finalization.
        ~AsyncStreamUtilEventArgs()
        {
            // The finalizer passes false, so it never closes the streams; it only marks the object
            // as disposed.
            _closeStreams(false);
        }

        #endregion

        #region constructors/destructors

        /// <summary>
        /// Constructs the AsyncStreamUtilEventArgs object containing information about
        /// the result of a stream transfer. Cleanup of the streams is at the discretion
        /// of the subscriber - use this constructor if you to implicitly close the streams at
        /// the end of the event handler.
        /// </summary>
        /// <param name="state">User state pass into AsyncStreamUtil.ReadToEnd method (original calling thread).</param>
        /// <param name="ex">Optional: Any exception state: x==null, no exceptions thrown during operation.</param>
        /// <param name="bytesRead">Reading done and potentially some bytes became available. (read callback processed results).
        /// However, if result.exception==null , we processed the final write operation in the write callback.
        /// Thus, final byte counts and write count is guaranteed to be read from the state object.</param>
        /// <param name="numberOfReads">Number of read operations completed.</param>
        /// <param name="source">Input stream.</param>
        /// <param name="destination">Output stream.</param>
        /// <param name="ownsStreams">If true, at this point you shouldn't be using the streams, since
        /// close will be called on the underlying source and destination streams. If false, will leave them open.</param>
        public AsyncStreamUtilEventArgs(object state, Exception ex, long? bytesRead, long? numberOfReads,
            Stream source, Stream destination, bool ownsStreams)
        {
            // The streams are held by reference; the caller keeps sharing them until Dispose or
            // the Close methods run.
            _correlationState = state;
            _exception = ex;
            _bytesRead = bytesRead;
            _numberOfReads = numberOfReads;
            _sourceStream = source;
            _destinationStream = destination;
            // When this is false, Dispose leaves both streams open, but CloseSourceStream and
            // CloseDestinationStream still work.
            _ownsStreams = ownsStreams;
        }

        /// <summary>
        /// Constructs the AsyncStreamUtilEventArgs object containing information about
        /// the result of a stream transfer. Cleanup of the streams is at the discretion
        /// of the subscriber - use this constructor if you need to control the input/output
        /// streams past the intrinsic AsyncStreamUtil event invocation.
        /// </summary>
        /// <param name="state">User state pass into AsyncStreamUtil.ReadToEnd method (original calling thread).</param>
        /// <param name="ex">Optional: Any exception state: x==null, no exceptions thrown during operation.</param>
        /// <param name="bytesRead">Reading done and potentially some bytes became available. (read callback processed results).
        /// However, if result.exception==null , we processed the final write operation in the write callback.
        /// Thus, final byte counts and write count is guaranteed to be read from the state object.</param>
        /// <param name="numberOfReads">Number of read operations completed.</param>
        public AsyncStreamUtilEventArgs(object state, Exception ex, long? bytesRead, long? numberOfReads,
            Stream source, Stream destination) 
            : this(state, ex, bytesRead, numberOfReads, source, destination, true) // indicates that we own the streams
            // and when the event invoker returns control to us, we will close the streams and release them, etc.
        {
            // delegating constructor
        }

        /// <summary>
        /// Contructs the default AsyncStreamUtilEventArgs object.
        /// </summary>
        private AsyncStreamUtilEventArgs()
            : this(null, null, null, null, null, null)
        {
            
        }

        private void _closeStreams(bool disposing)
        {
            // The first call decides the outcome; any later Dispose does nothing.
            if (!_disposed)
            {
                if (disposing)
                {
                    // This flag is the only thing that lets Dispose close the streams.
                    if (_ownsStreams)
                    {
                        CloseSourceStream();
                        CloseDestinationStream();
                    }
                }
            }
            // This is set on both paths, so after the finalizer or a Dispose, nothing here closes
            // the streams again.
            _disposed = true;
        }

        /// <summary>
        /// Closes the underlying source stream.
        /// </summary>
        public void CloseSourceStream()
        {
            // Each stream field is set to null after closing, so a manual close followed by
            // Dispose does not close it twice.
            if (_sourceStream != null)
            {
                // The source is closed here even when ownsStreams is false; this is the caller's
                // explicit choice.
                _sourceStream.Close();
                _sourceStream = null;
            }
        }

        /// <summary>
        /// Closes the underlying destination stream.
        /// </summary>
        public void CloseDestinationStream()
        {
            if (_destinationStream != null)
            {
                // Same as the source: the field is cleared after closing, and SourceStream and
                // DestinationStream return null afterwards.
                _destinationStream.Close(); 
                _destinationStream = null;
            }
        }
        #endregion
    }
}
