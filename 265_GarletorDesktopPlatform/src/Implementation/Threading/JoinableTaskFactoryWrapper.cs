/*
 * Runs async delegates synchronously through one JoinableTaskContext shared by all instances and
 * created by the first instance constructed, so every wrapper blocks on the same context.
 */
using System;
using System.Threading.Tasks;
using Microsoft.VisualStudio.Threading;
using Garletor.Platform.Interfaces.Threading;

namespace Garletor.Desktop.Platform.Implementation.Threading
{
    internal class JoinableTaskFactoryWrapper : IJoinableTaskFactory
    {
        private static JoinableTaskContext _context;

        public JoinableTaskFactoryWrapper()
        {
            if (_context == null)
            {
                _context = new JoinableTaskContext();
            }
        }

        public void Run(Func<Task> asyncMethod)
        {
            // Blocks the calling thread until the delegate's task finishes.
            _context.Factory.Run(asyncMethod);
        }

        public T Run<T>(Func<Task<T>> asyncMethod)
        {
            return _context.Factory.Run(asyncMethod);
        }
    }
}
