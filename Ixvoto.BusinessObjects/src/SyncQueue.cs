using System;
using System.Collections.Generic;
using System.Threading;

using Ixvoto.Common;
using Ixvoto.Trace;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Items queued by any thread are handed, one at a time and in order, to a handler on the
    /// queue's own background thread, once Start has been called. A handler failure is traced and
    /// the next item goes on.
    /// </summary>
    public class SyncQueue<T>
    {
        private readonly Queue<T> _items = new Queue<T>();
        private readonly Procedure<T> _handler;
        private Thread _worker;

        public SyncQueue(Procedure<T> handler)
        {
            _handler = handler;
        }

        public void Start()
        {
            lock (_items)
            {
                if (_worker != null) return;
                _worker = new Thread(Work) { IsBackground = true, Name = "SyncQueue" };
                _worker.Start();
            }
        }

        public void Enqueue(T item)
        {
            lock (_items)
            {
                _items.Enqueue(item);
                Monitor.Pulse(_items);
            }
        }

        private void Work()
        {
            while (true)
            {
                T item;
                lock (_items)
                {
                    while (_items.Count == 0) Monitor.Wait(_items);
                    item = _items.Dequeue();
                }
                try
                {
                    _handler(item);
                }
                catch (Exception exc)
                {
                    SolviZa.Break(exc);
                    Tracer.Trace(TraceLevel.Error, this, "Work()", new object[] { item }, exc.ToString());
                }
            }
        }
    }
}
