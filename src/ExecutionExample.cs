using UnityEngine;



using System;

using System.Threading;


using Executors;



/*

 * Code example presenting usage of task executor system.

 */

[RequireComponent(typeof(ExecutionManager))]

[AddComponentMenu("Executors Framework/Example")]

public class ExecutionExample : MonoBehaviour
{

	private void LenghtyTaskFinishedHandler(ICallable<int> task, Future<int> result)
	{
		// Only LenghtyTask instances are submitted with this handler.
		var actualTask = task as LenghtyTask;
		Debug.Log("Frame #"+Time.frameCount+": Task with a="+actualTask.a+" created on frame #"+actualTask.creationFrameNumber+" resulted in: "+result.GetResult());
	}


	private void FixedUpdate()
	{
		var executorManager = GetComponent<ExecutionManager>();
		// Adds at most one task per fixed update, so the queue is refilled gradually toward five.
		if(executorManager.GetQueueSize() < 5)
		{
			// Integer Range excludes the upper bound, so a is 5 to 19 and the result 25 to 361.
			var task = new LenghtyTask(UnityEngine.Random.Range(5, 20), Time.frameCount);
			executorManager.SubmitAndManage<int>(task, LenghtyTaskFinishedHandler);
		}
	}

	private class LenghtyTask: ICallable<int>
	{
		public int a;
		public int creationFrameNumber;
		public LenghtyTask(int a, int creationFrameNumber)
		{
			this.a = a;
			this.creationFrameNumber = creationFrameNumber;
		}

		public int Call()
		{
			Thread.Sleep(20); //artificial lengthy computation. It's better to be moved to another processor than block the main thread under Unity
			return a*a;
		}
	}
} 
