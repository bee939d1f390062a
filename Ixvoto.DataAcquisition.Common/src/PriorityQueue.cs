/*
 * Keeps three FIFO queues, one per level, behind a single lock. Dequeue scans from index 0 upward,
 * so level 0 is always served first, and it returns default(T) when every queue is empty.
 */
using System.Collections;
using System.Collections.Generic;

namespace Ixvoto.DataAcquisition.Common
{
    public class PriorityQueue<T>
    {
        const int DefaultNumberOfLevels = 3;
        
        // the queues
        List<Queue<T>> _queues;

        // methods
        public PriorityQueue()
        {
            _queues = new List<Queue<T>>();
            for (int i = 0; i < DefaultNumberOfLevels; i++)
            {
                _queues.Add(new Queue<T>());
            }
        }

        public void Enqueue(T item, PriorityQueueLevel level)
        {
            lock (_queues)
            {
                // The level's integer value indexes the list directly, so any value outside 0 to 2
                // throws ArgumentOutOfRangeException.
                _queues[(int)level].Enqueue(item);
            }
        }

        public T Dequeue()
        {
            lock (_queues)
            {
                for (int i = 0; i < _queues.Count; i++)
                {
                    if (_queues[i].Count != 0)
                        return _queues[i].Dequeue();
                }
            }
            return default(T);
        }
    }
}
