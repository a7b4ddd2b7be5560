using System;
using System.Collections.Concurrent;
using System.Threading;

namespace PrinoZa.Example
{
    /// <summary>
    /// Runs the callbacks posted to it one at a time, in the order they were posted, on a thread of
    /// its own, as a UI thread runs a BackgroundWorker's progress reports and its completion. A
    /// BackgroundWorker started inside Run reports here.
    /// </summary>
    public class OrderedSynchronizationContext : SynchronizationContext, IDisposable
    {
        private readonly BlockingCollection<Tuple<SendOrPostCallback, object>> mCallbacks = new BlockingCollection<Tuple<SendOrPostCallback, object>>();

        public OrderedSynchronizationContext()
        {
            Thread thread = new Thread(() =>
            {
                foreach (Tuple<SendOrPostCallback, object> callback in mCallbacks.GetConsumingEnumerable())
                {
                    callback.Item1(callback.Item2);
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            mCallbacks.Add(Tuple.Create(d, state));
        }

        /// <summary>
        /// Calls start with this context as the current one.
        /// </summary>
        public void Run(Action start)
        {
            SynchronizationContext previous = Current;
            SetSynchronizationContext(this);
            try
            {
                start();
            }
            finally
            {
                SetSynchronizationContext(previous);
            }
        }

        /// <summary>
        /// The thread ends once the callbacks already posted have run.
        /// </summary>
        public void Dispose()
        {
            mCallbacks.CompleteAdding();
        }
    }
}
