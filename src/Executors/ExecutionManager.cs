using UnityEngine;

namespace Executors
{
	public delegate void TaskFinishedHandler<T>(ICallable<T> task, Future<T> result);

	public class ExecutionManager : MonoBehaviour
	{
		public int GetQueueSize() { return 0; }
		public void SubmitAndManage<T>(ICallable<T> task, TaskFinishedHandler<T> handler) { }
	}
}
