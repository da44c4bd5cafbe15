/*
 * A disposable source that yields input as successive strings, answers end-of-input and byte-sized
 * progress queries, and comes with a progress callback type.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser.Feeder
{
    public interface IStringFeeder : IDisposable
    {
        void Initialize();
        string FeedString();
        bool EOF();
        byte Progress();
    }

    public delegate void OnProgressDelegate(byte progress);
}
