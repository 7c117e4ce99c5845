using System;
using System.Collections;
using System.Collections.Generic;

namespace UpToMaxCombinedLiability
{
    /// <summary>
    /// Keeps only the most recent maxLength odds, and reports their combined liability per unit
    /// stake.
    /// </summary>
    public class LiabilityFIFO
    {
        // Queue which holds up to the last n entries
        Queue<double?> queue;
        int maxLength;

        // Constructor accepting the desired queue length
        public LiabilityFIFO(int maxLength)
        {
            // A zero length would make Enqueue dequeue from an empty queue and throw, so it is
            // rejected up front.
            if (maxLength <= 0)
            {
                throw new ArgumentException("Max length must be greater than zero.");
            }
            this.queue = new Queue<double?>(maxLength);
            this.maxLength = maxLength;
        }

        // Add an item to the end of the queue
        public void Enqueue(double? item)
        {
            // If the queue is already at maxLength, remove the oldest
            if (queue.Count >= maxLength)
            {
                // Once full, each new entry pushes out the oldest. With maxLength 1, the total
                // covers only the newest odds.
                queue.Dequeue(); // Remove the oldest item
            }
            queue.Enqueue(item); // Add the new item
        }

        // Remove and return the oldest item from the queue
        public double? Dequeue()
        {
            return queue.Dequeue();
        }

        // Peek at the oldest item without removing it
        public double? Peek()
        {
            return queue.Peek();
        }

        // Get the current number of items in the queue
        public int Count()
        {
            return queue.Count;
        }

        // Clear the queue
        public void Clear()
        {
            queue.Clear();
        }

        public double TotalLiability()
        {
            if (queue.Count == 0)
            {
                return 0.0;
            }

            double totalLiability = 0.0;

            foreach (double? item in queue)
            {
                // Liability per unit stake is odds minus 1, and a null counts as zero. Odds 3.0
                // and 5.5 give 2.0 + 4.5 = 6.5.
                totalLiability += (double)(item.HasValue ? item - 1 : 0);
            }

            return totalLiability;
        }
    }
}
