using System;
using System.Collections.Generic;

namespace Ixvoto.DataAcquisition.Common
{
    /// <summary>
    /// Implements a fixed size queue
    /// </summary>
    /// <typeparam name="T">Type of the elements of the queue</typeparam>
    public class FixedSizeQueue<T>
    {
        /// <summary>
        /// Internal queue containing the data
        /// </summary>
        private Queue<T> _queue;

        /// <summary>
        /// Capacity; once reached, each Enqueue drops the oldest item.
        /// </summary>
        private int _queueSize;

        /// <summary>
        /// Initializes a new instance of the <see cref="FixedSizeQueue&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="queueSize">Size of the queue.</param>
        public FixedSizeQueue(Int32 queueSize)
        {
            _queueSize = queueSize;
            // A negative size throws from the Queue constructor.
            _queue = new Queue<T>(queueSize);
        }

        /// <summary>
        /// Enqueues the specified item.
        /// </summary>
        /// <param name="item">The item to enqueue.</param>
        public void Enqueue(T item)
        {
            // Dropping before adding keeps the count at or below the size: size 3 holding A, B, C
            // becomes B, C, D after enqueuing D.
            if (_queue.Count >= _queueSize)
            {
                _queue.Dequeue();
            }
            _queue.Enqueue(item);
        }

        /// <summary>
        /// Copies the queue to an array
        /// </summary>
        /// <returns>An array which copies</returns>
        public T[] ToArray()
        {
            // A snapshot, oldest item first.
            return _queue.ToArray();
        }
    }
}
