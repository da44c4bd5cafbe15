using System;
using System.IO;
using System.Messaging;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Garletor.Core.Utilities
{
    /// <summary>
    /// Provides XML serialization / deserialization for 
    /// clients (saving/restore XML from the queue) using the
    /// underlying MessageQueue object in .NET. Allows instatiation
    /// by name or type using generics.
    /// 
    /// Last-in, last-out architecture. No destination vs. source
    /// specified.
    /// </summary>
    public sealed class XmlMessageQueue<T> where T : IXmlSerializable, new ()
    {
        /// <summary>
        /// This is set once in the constructor, either to an existing queue or to a newly created
        /// one.
        /// </summary>
        private MessageQueue _queue;

        /// <summary>
        /// Constructs the XmlMessageQeue wrapper for msmq, using the default queue permissions,
        /// access model and cache settings for message queueing.
        /// </summary>
        /// <param name="queuePath">Path to the respective SQ named ".\\private$\\test", for private, or [name] public.</param>
        public XmlMessageQueue(String queuePath)
            : this(queuePath, true, true, QueueAccessMode.SendAndReceive)
        {
        }

        /// <summary>
        /// Constructs the XmlMessageQeue wrapper for msmq, using the default queue permissions and cache settings.
        /// </summary>
        /// <param name="queuePath">Path to the respective SQ named ".\\private$\\test", for private, or [name] public.</param>
        /// <param name="mode">How the queue is accessed: both send and receive, just send or just receive.</param>
        public XmlMessageQueue(String queuePath, QueueAccessMode mode)
            : this(queuePath, true, true, mode)
        {
        }


        /// <summary>
        /// Constructs the XmlMessageQeue wrapper for msmq, using the default queue permissions and cache settings.
        /// </summary>
        /// <param name="queuePath">Path to the respective SQ named ".\\private$\\test", for private, or [name] public.</param>
        /// <param name="sharedModeDenyReceive">If true, exclusive access to client allowed when passing value into queuePath.</param>
        /// <param name="enableCache">If true, will cache Path and FormatName property for subsequent connections. If false,
        /// will "always resolve the FormatName property value by directly contacting the directory service." In short, enabling
        /// cache results in better performance, but a higher risk that the FormatName property will be out of date.</param>
        /// <param name="accessMode">How the queue is accessed: both send and receive, just send or just receive.</param>
        public XmlMessageQueue(String queuePath, bool sharedModeDenyReceive, bool enableCache, QueueAccessMode accessMode)
        {
            // Null throws here; an empty or malformed path is left to MessageQueue to reject.
            if (queuePath == null)
            {
                throw new ArgumentNullException("queuePath");
            }

            // We don't want to have to explicitly create the queue if it doesn't exist
            // or write critical code that requires specific permissions prior to MessageQueue
            // creation - we just go ahead and create it if it doesn't exist using queue grant permissions.
            if (MessageQueue.Exists(queuePath))
            {
                // Only an existing queue gets the sharing, cache and access settings; a queue
                // created below uses MessageQueue.Create's defaults.
                _queue = new MessageQueue(queuePath, sharedModeDenyReceive, enableCache, accessMode);
            }
            else
            {
                // default queue grant access on create (transactional or non-transactional)
                _queue = MessageQueue.Create(queuePath);
            }
        }

        /// <summary>
        /// Indicates that the parameter to this method is being sent to the message queue.
        /// </summary>
        /// <param name="item"></param>
        public void SendObject(T item)
        {
            // For a value-type T, this check never fires.
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // On a queue that cannot be written, the item is skipped silently, with no exception.
            if (_queue.CanWrite)
            {
                // create XML string
                var sb = new StringBuilder();
                using (XmlWriter writer = XmlWriter.Create(sb))
                {
                    // currently there is a bug in the framework, the constructor will not
                    // take into account the xml document header and leave it out of the 
                    // serialization construct - we need to specify this explicitly (so that
                    // the message queue can tell that this is indeed an XML document - this
                    // may not be required).
                    writer.WriteStartDocument();
                    // No root element is written around the item, so WriteXml must emit exactly
                    // one root element; ReadXml on receive sees that same element.
                    item.WriteXml(writer);
                    writer.WriteEndDocument();
                }

                // The XML goes out as a string body, and XmlToObject casts Body back to string, so
                // both sides must use the same formatter.
                _queue.Send(sb.ToString());
            }
        }

        /// <summary>
        /// Converts the body of a message to an appropriate 
        /// IXmlSerializable object.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private static T XmlToObject(Message message) // Be VERY careful with Message objects!!!
        {
            // This stays default(T) only when message is null; for a class T that means null.
            var t = default(T); // we're in the last-in, last out model 
                                // and not returning null unless there were no messages
                                // so the return value in our case is really the head of the
                                // linked list that we're treating as a queue
            if (message != null)
            {
                // A body that is not a string throws InvalidCastException here.
                message.Formatter = new XmlMessageFormatter(new Type[] { typeof(string) });
                using (var reader = XmlReader.Create(new StringReader((string)message.Body)))
                {
                    // new() constraint on object sufficient for struct or class
                    t = new T();

                    // ReadXml is called on a fresh instance, so no state carries over between
                    // messages.
                    t.ReadXml(reader);
                }
            }

            return t;
        }

        /// <summary>
        /// Last-in, last-out operation - Receives a serialized object and deserializes it to an instance of type T.
        /// </summary>
        /// <returns></returns>
        public T ReceiveObject()
        {
            // Receive blocks until a message arrives.
            if (_queue.CanRead)
            {
                return XmlToObject(_queue.Receive());
            }
            // A queue that cannot be read returns default(T), with no exception.
            return default(T);
        }

        /// <summary>
        /// Last-in, last-out operation - Receives a serialized object and deserializes it to an instance of type T, with specified time-out.
        /// </summary>
        /// <returns></returns>
        public T ReceiveObject(TimeSpan ts)
        {
            // Only MinValue is rejected; if no message arrives in time, Receive throws
            // MessageQueueException.
            if (ts == TimeSpan.MinValue)
            {
                throw new ArgumentNullException("ts");
            }

            if (_queue.CanRead)
            {
                return XmlToObject(_queue.Receive(ts));
            }
            return default(T);
        }

        /// <summary>
        /// Retrieves all the objects from the message queue, if the caller
        /// is sensitive to synchronous operations upon the result set,
        /// the caller may choose to purge the queue so that operations will no longer
        /// be concerned with the consistency of the collection during internal operations.
        /// </summary>
        /// <param name="purge"></param>
        /// <returns>An array of T, can be empty if queue is empty to begin with.</returns>
        public T[] GetAllObjects(Boolean purge)
        {
            T[] arr = null;
            if (_queue.CanRead)
            {
                // GetAllMessages returns copies; the messages stay on the queue unless purged.
                Message[] msgs = _queue.GetAllMessages();
                int size = msgs.Length;

                // Purge runs only when it was requested and at least one message was read.
                if (purge && size > 0)
                {
                    foreach (Message m in msgs)
                    {
                        try
                        {
                            _queue.ReceiveById(m.Id);
                        }
                        catch (InvalidOperationException)
                        {
                            // already removed from the queue by another reader
                        }
                    }
                }

                arr = new T[size];
                for (int i = 0; i < size; i++)
                {
                    arr[i] = XmlToObject(msgs[i]);
                }
            }

            // The result is never null: a queue that cannot be read or is empty gives a
            // zero-length array.
            return arr == null ? new T[0] : arr;
        }
    }
}
