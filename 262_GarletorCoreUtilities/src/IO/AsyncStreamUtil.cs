using System;
using System.IO;
using System.Threading;
using log4net;

namespace Garletor.Core.Utilities.IO
{
    /// <summary>
    /// Provides the bare-bones implementation for
    /// bi-directional aynchronous communication of data. 
    /// </summary>
    public class AsyncStreamUtil
    {
        #region class AsyncState

        /// <summary>
        /// Maintains the state of our stream and 
        /// any read buffer allocated during transfer.
        /// </summary>
        private class AsyncStreamState
        {
            // may or may not be used, based on usage, set by constructor
            public readonly Stream OutputStream;
            // may or may not be used, based on usage, set by constructor
            public readonly Stream InputStream;

            /// <summary>
            /// Constructs an AsyncStreamState object that is
            /// used to maintain the state of our stream.
            /// </summary>
            public AsyncStreamState(Stream inputStream, Stream outputStream, byte[] buffer)
            {
                InputStream = inputStream;
                OutputStream = outputStream;
                // Write states are built with a null buffer; only read states carry one, because
                // only reads fill it.
                Buffer = buffer;
            }

            // state buffer, may or may not be used, based on our method of transfer
            private byte[] _buffer;
            public byte[] Buffer
            {
                get
                {
                    return _buffer;
                }
                set
                {
                    _buffer = value;
                }
            }
        }

        #endregion

        #region fields/constants

        /// <summary>
        /// Create buffer for reading and writing.
        /// You can change this to suit your needs.
        /// </summary>
        private const int DEFAULT_BUFFER_SIZE = 1024;

        /// <summary>
        /// Just allowing for clients who subscribe to receive AsyncStreamInfo events from the 
        /// stream util object that we're using. Execute multiple operations and subscribe to the same
        /// event object, but can disambiguate those results if the user correlation state is set.
        /// </summary>
        public event EventHandler<AsyncStreamUtilEventArgs> AsyncStreamInfo;

        /// <summary>
        /// One logger is shared by every instance of this type.
        /// </summary>
        private readonly ILog _logger = LogManager.GetLogger(typeof(AsyncStreamUtil));

        /// <summary>
        /// Whether or not the input, output streams are closed
        /// after AsyncStreamInfo event (success or failure).
        /// </summary>
        private readonly bool _ownsStreams;

        private long _reads;             // count of async read operations
        private long _writes;            // count of async write operations
        private volatile bool _readFinished;      // whether or not read operations have ended
        private int _finishRaised;       // set once the completion event has been raised for this transfer
        private long _bytesRead;         // bytes read from input
        private object _userState;		  // user state object sent to callback method (this object is immutable, threadsafe)
        /// <summary>
        /// This persists across transfers: a size passed to ReadToEnd remains in use for later
        /// calls that pass null.
        /// </summary>
        private int _maxBuffer = DEFAULT_BUFFER_SIZE; // can be set by client before calls are made to ReadToEnd

        #endregion

        #region constructors/destructors

        /// <summary>
        /// Constructs an immutable AsyncStreamUtil.
        /// This object provides the bare-bones services
        /// for asynchronous transfer of data between a 
        /// source and destination stream. Used in this case,
        /// the parameter to this constructor is true. The 
        /// streams passed to the ReadToEnd operations will 
        /// be owned by this object, and they'll be closed no
        /// matter what state the transfer took. Only used as
        /// an optimization for clients who do not need access
        /// to the Input/Output streams once the asynchronous
        /// transfer has taken place.
        /// </summary>
        public AsyncStreamUtil(bool ownsStreams)
        {
            // The flag is only passed on to the event args; streams are closed there when that
            // object is disposed and the flag is true.
            _ownsStreams = ownsStreams;
        }

        /// <summary>
        /// Constructs an AsyncStreamUtil.
        /// This object provides the bare-bones services
        /// for asynchronous transfer of data between a 
        /// source and destination stream. The input/output
        /// streams passed to the ReadToEnd calls will 
        /// be dipose of when this object is collected.
        /// </summary>
        public AsyncStreamUtil()
            : this(true)
        {
        }

        #endregion

        #region methods

        /// <summary>
        /// Begin reading all bytes from the source stream 
        /// and async. write them to the destination stream.
        /// Optionally set the buffer size on this transfer, but
        /// can be set prior to this call, and the last value
        /// used (existing state buffer data used on subsequent transfers). 
        /// ReadToEnd must be called first, assuming default buffer size.
        /// </summary>
        public void ReadToEnd(Stream source, Stream destination, Int32? bufferSize, object userState)
        {
            // The user state is held on the instance, and the three-argument overload leaves the
            // previous value in place.
            _userState = userState;

            ReadToEnd(source, destination, bufferSize);
        }

        /// <summary>
        /// Begin reading all bytes from the source stream 
        /// and async. write them to the destination stream.
        /// Optionally set the buffer size on this transfer, but
        /// can be set prior to this call, and the last value
        /// used (existing state buffer data used on subsequent transfers). 
        /// ReadToEnd must be called first, assuming default buffer size.
        /// </summary>
        public void ReadToEnd(Stream source, Stream destination, Int32? bufferSize)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            if (bufferSize.HasValue)
            {
                if (bufferSize.Value <= 0)
                {
                    throw new ArgumentOutOfRangeException("bufferSize", bufferSize.Value,
                        "Buffer size cannot be <= 0.");
                }
                // The new size is stored, so it also applies to later calls that pass a null size.
                _maxBuffer = bufferSize.Value; // otherwise uses existing buffer state information
            }                                   // which is initialized to DEFAULT_BUFFER_SIZE

            // reset fields for this communication
            _reads = 0;
            // These counters live on the instance; a second ReadToEnd on the same instance resets
            // them, so run one transfer per instance at a time.
            _writes = 0;
            _bytesRead = 0;
            _readFinished = false;
            _finishRaised = 0;

            // create buffer using the last size read in, or using the default size (ctor initializes _maxBuffer)
            var buffer = new byte[_maxBuffer];

            // This returns once the first read is started; all later reads, writes and the final
            // result happen in the callbacks and arrive only through AsyncStreamInfo.
            source.BeginRead(buffer, 0, _maxBuffer, _readCallback,
                new AsyncStreamState(source, destination, buffer));
        }

        /// <summary>
        /// Read callback method invoked upon asynchronous completion
        /// of a BeginRead operation. There are 3 cases here. If the operation
        /// does not read any data EndRead will return zero and the read callback
        /// will return and then test to see if the write operations have finished
        /// and if so will invoke the _onFinished method. Otherwise if the read operation
        /// completes and reads some data, the write operation is called and completion of the
        /// read operation will initiate the next BeginRead, meanwhile the write operation
        /// invokes the write callback that decrements the write counter and if no further reads
        /// are in progress as indicated by when EndRead returns 0 and set the read finished flag
        /// the _onFinish method is called signaling to the client that the StreamInfo event has taken place.
        /// </summary>
        private void _readCallback(IAsyncResult ar)
        {
            // obtain AsyncStreamState object and perform async write operation and begin
            // another round of async. reads.

            var state = ar.AsyncState as AsyncStreamState;
            // Any failure in EndRead, BeginWrite or the next BeginRead ends the transfer through
            // _onError.
            try
            {
                // stores input stream's async. state information and returns number of bytes read
                // if EndRead returns zero, we've read all we can from this stream.
                int bytesRead = state.InputStream.EndRead(ar);
                // Zero bytes from EndRead means end of stream. Completion is then raised by
                // whichever sees writes equal to reads: this callback, or the last write callback.
                // Example: three reads with data set reads to 3; if only two writes are done here,
                // the third write's callback finishes.
                if (bytesRead > 0)
                {    // keep track of how many bytes we are reading in node's state
                    // The read count must rise before BeginWrite starts, so the write count can
                    // never move ahead of it.
                    Interlocked.Add(ref _bytesRead, bytesRead);
                    
                    // keep track of asynchronous, completed read operations so that
                    // we know when the last write operation is finished if we've already read the last byte.
                    Interlocked.Increment(ref _reads);

                    // write using the output stream's  async state information, passing the same
                    // bytes that were read into the source stream in the buffer for that streams operation.
                    state.OutputStream.BeginWrite(state.Buffer, 0, bytesRead, _writeCallback,
                        new AsyncStreamState(state.InputStream, state.OutputStream, null));

                    // begin another async. operation on the source stream, saving the input and output streams
                    // as well as creating a new buffer for follow-up operations
                    var buffer = new byte[_maxBuffer];
                    // A fresh buffer is used for the next read because the previous buffer is
                    // still being written out; reusing it could overwrite bytes not yet written.
                    state.InputStream.BeginRead(buffer, 0, _maxBuffer, _readCallback,
                        new AsyncStreamState(state.InputStream, state.OutputStream, buffer));
                }
                else
                {
                    // no read done in begin/endread cycle signals we've no more bytes to read
                    _readFinished = true;
                    Thread.MemoryBarrier();

                    // if we've finished with our last write operation
                    if (Interlocked.Read(ref _writes) == Interlocked.Read(ref _reads))
                    {
                        // invoke AsyncStreamInfo event signalling all is complete or results are ready, etc.
                        _onFinish(state);
                    }
                }
            }
            catch (Exception ex)
            {
                // If there is no subscriber, _onError disposes both streams and rethrows from
                // inside this callback.
                _onError(state, ex);
            }
        }

        /// <summary>
        /// Write callback method invoked upon asynchronous completion
        /// of a BeginWrite operation. The write callback obtains the output's stream 
        /// state and invokes EndWrite. The EndWrite method returns valid for a blocking or 
        /// non-blocking output operations. We don't really need the return value since we
        /// simply count writes at this point.
        /// </summary>
        private void _writeCallback(IAsyncResult ar)
        {
            // tricky part of the process, rather than doing a loop 
            // or write within the read callback - we asynchronously
            // request the output stream's state, complete the async. write
            // operation and then perform another read

            var state = ar.AsyncState as AsyncStreamState;
            // EndWrite runs before the count goes up, so a failed write goes to _onError and is
            // never counted as done.
            try
            {
                // stores output stream's async. state information and returns bytes written
                // blocking or non-blocking output, same result here - but all we need to do
                // is increment our read counter. Read counter maintained in the buffer size req.
                // in read callback operation.
                state.OutputStream.EndWrite(ar);

                // keep track of the last write finished during the async. operation
                Interlocked.Increment(ref _writes);

                // if we've finished with our last read operation OR if we've finished with the last write operation
                if (_readFinished && Interlocked.Read(ref _writes) == Interlocked.Read(ref _reads))
                {
                    // invoke AsyncStreamInfo event signalling all is complete or results are ready, etc.
                    _onFinish(state);
                }
            }
            catch (Exception ex)
            {
                // Same error path as reads: subscribers get an args object with Exception set;
                // otherwise the streams are disposed and the exception is rethrown here.
                _onError(state, ex);
            }
        }

        /// <summary>
        /// Contains the basic event invocation for our streams. It is the
        /// responsibility of the subscriber/observer to close the input, output
        /// streams and release resources (handled in event handler).
        /// If the caller specified an exception, set the properties in the event args
        /// and call the OnXXXX operation.
        /// </summary>
        private void _onFinish(AsyncStreamState state)
        {
            // Only the first caller for this transfer raises the completion event.
            if (Interlocked.Exchange(ref _finishRaised, 1) != 0)
            {
                return;
            }

            // These totals cover only the current transfer, because ReadToEnd resets them.
            _logger.Info("Finished AsyncStream operation.");
            _logger.InfoFormat("Read {0} bytes in {1} reads.", _bytesRead, _reads);

            // events are multi-thread safe, remove methods are locked
            // respectively, handle at your own risk!
            var del = AsyncStreamInfo;
            // The handler is copied to a local, so an unsubscribe between the null check and the
            // call cannot leave a null delegate.
            if (del != null)
            {
                // Exception is null here, so IsError is false; the streams are handed to the
                // subscriber and closed only when it disposes the args and ownsStreams is true.
                del(this, new AsyncStreamUtilEventArgs(_userState, null, _bytesRead, // final bytes read    
                    _reads,  // number of async. stream reads
                    state.InputStream, state.OutputStream, _ownsStreams)); // streams
            }
        }

        /// <summary>
        /// Handles the events that occur during an asynchronous stream reads/writes.
        /// </summary>
        /// <param name="state">Contains the source/destination streams in the transfer. 
        /// As well as any associated buffer (we transfer out a buffer at a time).
        /// </param>
        /// <param name="ex">The exception that occurred during the transfer.
        /// </param>
        private void _onError(AsyncStreamState state, Exception ex)
        {
            // This is logged even when a subscriber also receives the exception.
            _logger.Error("Error during AsyncStream operation.", ex);

            var del = AsyncStreamInfo;
            // With a subscriber, the streams stay open here, and closing them follows the same
            // rules as on success.
            if (del != null)
            {
                del(this, new AsyncStreamUtilEventArgs(_userState, ex, _bytesRead, // "not" final bytes read    
                                                       _reads, // number of async. stream reads
                                                       state.InputStream, state.OutputStream, _ownsStreams)); // streams
            }
            else
            {
                // Without a subscriber, both streams are disposed whatever ownsStreams says, since
                // nothing else will receive them.
                if (state != null)
                {
                    if (state.InputStream != null)
                    {
                        state.InputStream.Dispose();
                    }
                    if (state.OutputStream != null)
                    {
                        state.OutputStream.Dispose();
                    }
                    state = null; // let GC handle this when it's ready
                }

                // The rethrow surfaces from the read or write callback that hit the error, not
                // from ReadToEnd.
                throw ex;   // if no one has the event, we'll just throw the exception - can't just 
                            // not process it, we'll be left with open streams, etc.
                // allow caller to log and by default, propogate the exception up the chain.
            }
        }

        #endregion
    }
}
