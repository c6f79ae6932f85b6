using System;
using System.Threading;

namespace Executors
{
	/// <summary>
	/// The pending result of a submitted task. The executor runs it as a work item; GetResult
	/// waits for it and rethrows a task's failure as ExecutionException.
	/// </summary>
	public class Future<T> : IFuture, IWorkItem
	{
		private readonly ICallable<T> callable;
		private readonly object sync = new object();
		private bool done;
		private T result;
		private Exception failure;

		internal Future(ICallable<T> callable)
		{
			this.callable = callable;
		}

		public bool IsDone
		{
			get
			{
				lock (sync)
				{
					return done;
				}
			}
		}

		/// <summary>
		/// Blocks the calling thread until the task is done.
		/// </summary>
		public T GetResult()
		{
			lock (sync)
			{
				while (!done)
				{
					Monitor.Wait(sync);
				}
				if (failure != null)
				{
					throw new ExecutionException(failure);
				}
				return result;
			}
		}

		void IWorkItem.Execute()
		{
			try
			{
				Finish(callable.Call(), null);
			}
			catch (Exception exception)
			{
				Finish(default(T), exception);
			}
		}

		void IWorkItem.Cancel(string reason)
		{
			Finish(default(T), new OperationCanceledException(reason));
		}

		private void Finish(T value, Exception exception)
		{
			lock (sync)
			{
				if (done)
				{
					return;
				}
				result = value;
				failure = exception;
				done = true;
				Monitor.PulseAll(sync);
			}
		}
	}
}
