using System;
using System.Collections.Generic;
using UnityEngine;

namespace Executors
{
	public delegate void TaskFinishedHandler<T>(ICallable<T> task, Future<T> result);

	/// <summary>
	/// Runs tasks on a worker thread and hands each finished one to its handler on the main
	/// thread, from Update.
	/// </summary>
	public class ExecutionManager : MonoBehaviour
	{
		private class ManagedTask
		{
			public IFuture future;
			public Action reportResult;
		}

		private IExecutor executor;
		private List<ManagedTask> managedTasks = new List<ManagedTask>();

		/// <summary>
		/// Tasks submitted whose handler has not been called yet.
		/// </summary>
		public int GetQueueSize()
		{
			return managedTasks.Count;
		}

		public void SubmitAndManage<T>(ICallable<T> task, TaskFinishedHandler<T> handler)
		{
			if (executor == null)
			{
				executor = new SingleThreadExecutor();
			}
			Future<T> future = executor.Submit(task);
			ManagedTask managedTask = new ManagedTask();
			managedTask.future = future;
			managedTask.reportResult = () => handler(task, future);
			managedTasks.Add(managedTask);
		}

		private void Update()
		{
			foreach (ManagedTask managedTask in managedTasks.ToArray())
			{
				if (managedTask.future.IsDone)
				{
					managedTasks.Remove(managedTask);
					managedTask.reportResult();
				}
			}
		}
	}
}
