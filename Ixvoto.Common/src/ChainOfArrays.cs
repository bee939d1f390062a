using System;
using System.Collections.Generic;

namespace Ixvoto.Common
{
    /// <summary>
    /// Is a special kind of list containing arrays. Each element will be an array type T.
    /// </summary>
    public class ChainOfArrays<T> : List<T[]>
    {
        /// <summary>
        /// Adds a single element as an array of one.
        /// </summary>
        public void Add(T item)
        {
            Add(new[] { item });
        }

        /// <summary>
        /// Merge all arrays in a list on instance and each arrays are coopyed into a new one array.
        /// </summary>
        /// <returns>A new array containing all single array</returns>
        public T[] MergeAll()
        {
            // FullSize walks the list once here and the loop walks it again; a null element makes
            // either pass throw NullReferenceException.
            T[] result = new T[FullSize];

            int arrayOffset = 0;

            foreach (T[] array in this)
            {
                // Arrays are copied in list order, each right after the previous; e.g. {1,2} and
                // {3} give {1,2,3} with offsets 0 and 2.
                Array.Copy(array, 0, result, arrayOffset, array.Length);

                arrayOffset += array.Length;
            }

            return result;
        }

        /// <summary>
        /// The size of all array in a list on instance.
        /// </summary>
        public int FullSize
        {
            // Recomputed on every read. An empty list gives 0, and MergeAll then returns an empty
            // array.
            get 
            {
                int result = 0;

                foreach (T[] array in this)
                {
                    result += array.Length;
                }

                return result;
            }
        }
    }
}
