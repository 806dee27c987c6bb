/*
 * Keeps two independent queues of actions. Each queue is locked on itself while it is filled or
 * emptied, so any thread can enqueue while one caller drains the queue in order of arrival.
 */
using System;
using System.Collections.Generic;

namespace GameTool
{
    /// <summary>
    /// Actions queued (from any thread) for the main thread, run by GameManager.FixedUpdate.
    /// </summary>
    public static class Event
    {
        static readonly Queue<Action> inEvents = new Queue<Action>();
        static readonly Queue<Action> outEvents = new Queue<Action>();

        public static void addInEvent(Action action)
        {
            lock (inEvents) inEvents.Enqueue(action);
        }

        public static void addOutEvent(Action action)
        {
            lock (outEvents) outEvents.Enqueue(action);
        }

        public static void processInEvents()
        {
            process(inEvents);
        }

        public static void processOutEvents()
        {
            process(outEvents);
        }

        static void process(Queue<Action> queue)
        {
            while (true)
            {
                Action action;
                lock (queue)
                {
                    if (queue.Count == 0)
                        return;
                    action = queue.Dequeue();
                }
                // The action runs outside the lock, so it can enqueue into the same queue without
                // deadlock. Actions enqueued this way still run in this pass, because the loop
                // checks Count again before each dequeue.
                action();
            }
        }
    }
}
