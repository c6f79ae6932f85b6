/*
 * Submit wraps each callable in a Future, enqueues it under the queue lock and pulses the worker.
 * The worker thread starts in the constructor, waits while the queue is empty, and runs each
 * dequeued item outside the lock, so Submit never waits on a running task.
 */
using System.Collections.Generic;
using System.Threading;

namespace Executors
{
	/// <summary>
	/// Runs submitted tasks one after another, in order, on its own background worker thread.
	/// </summary>
	public class SingleThreadExecutor : IExecutor
	{
		private readonly Queue<IWorkItem> queue = new Queue<IWorkItem>();

		public SingleThreadExecutor()
		{
			Thread worker = new Thread(Work);
			worker.IsBackground = true;
			worker.Name = "SingleThreadExecutor";
			worker.Start();
		}

		public Future<T> Submit<T>(ICallable<T> callable)
		{
			Future<T> future = new Future<T>(callable);
			lock (queue)
			{
				queue.Enqueue(future);
				Monitor.Pulse(queue);
			}
			return future;
		}

		private void Work()
		{
			while (true)
			{
				IWorkItem item;
				lock (queue)
				{
					while (queue.Count == 0)
					{
						Monitor.Wait(queue);
					}
					item = queue.Dequeue();
				}
				item.Execute();
			}
		}
	}
}
