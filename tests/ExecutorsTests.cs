/*
 * Runs the executor example inside the Host player loop and checks which thread does what. Work
 * submitted to ExecutionManager runs on another thread, while its result handlers run on the
 * thread that steps the frames. A second test submits a throwing callable to a
 * SingleThreadExecutor and checks that GetResult wraps the exception.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using Executors;
using UnityEngine;
using Xunit;

public class ExecutorsTests
{
	/// <summary>
	/// Records the id of the thread that ran Call, so the test can compare it with the main thread.
	/// </summary>
	private class ThreadProbe : ICallable<int>
	{
		public int threadId;

		public int Call()
		{
			threadId = Environment.CurrentManagedThreadId;
			return 7;
		}
	}

	/// <summary>
	/// Throws the exception it was given, so the test can check that the same instance is wrapped
	/// later.
	/// </summary>
	private class FailingTask : ICallable<int>
	{
		public Exception failure;

		public int Call()
		{
			throw failure;
		}
	}

	[Fact]
	public void ExampleTasksRunOnTheWorkerAndReportOnTheMainThread()
	{
		Host.Reset();
		GameObject example = new GameObject("Executors");
		// Adding ExecutionExample is expected to bring an ExecutionManager onto the same object,
		// which GetComponent picks up.
		example.AddComponent<ExecutionExample>();
		ExecutionManager manager = example.GetComponent<ExecutionManager>();
		int mainThread = Environment.CurrentManagedThreadId;
		ThreadProbe probe = new ThreadProbe();
		int handlerThread = 0, probeResult = 0;
		manager.SubmitAndManage<int>(probe, (task, result) => { handlerThread = Environment.CurrentManagedThreadId; probeResult = result.GetResult(); });

		// Group 1 is the frame that reported, 2 the input a, 3 the frame the task was created on,
		// and 4 the result.
		Regex line = new Regex(@"^Log: Frame #(\d+): Task with a=(\d+) created on frame #(\d+) resulted in: (\d+)$");
		List<Match> results = new List<Match>();
		bool refilledAfterResult = false;
		// Up to 1000 frames, stopping once ten results have been logged; each frame the whole log
		// is matched again.
		for (int frame = 0; frame < 1000 && results.Count < 10; frame++)
		{
			Host.Step();
			results = Host.Logs.ConvertAll(log => line.Match(log)).FindAll(match => match.Success);
			Assert.InRange(manager.GetQueueSize(), 0, 5);
			// Records whether the queue was filled back to five after at least one result had come
			// in.
			refilledAfterResult |= results.Count > 0 && manager.GetQueueSize() == 5;
			// Gives the worker thread time between frames, so results can arrive while the loop
			// runs.
			Thread.Sleep(2);
		}

		Assert.True(results.Count >= 10);
		foreach (Match match in results)
		{
			int a = int.Parse(match.Groups[2].Value);
			Assert.InRange(a, 5, 19);
			// Each result is the square of its input, for example a=7 gives 49.
			Assert.Equal(a * a, int.Parse(match.Groups[4].Value));
			Assert.True(int.Parse(match.Groups[1].Value) >= int.Parse(match.Groups[3].Value));
		}
		Assert.True(refilledAfterResult);
		Assert.Equal(7, probeResult);
		Assert.NotEqual(mainThread, probe.threadId);
		// The probe ran off the main thread, but its handler ran on the main thread.
		Assert.Equal(mainThread, handlerThread);
	}

	[Fact]
	public void FailingTaskComesBackFromGetResultAsExecutionException()
	{
		Exception failure = new InvalidOperationException("task failed");
		Future<int> future = new SingleThreadExecutor().Submit(new FailingTask { failure = failure });

		// The callable's exception comes out of GetResult wrapped, and delayedException holds the
		// same instance. The future counts as done even though the call failed.
		ExecutionException thrown = Assert.Throws<ExecutionException>(() => future.GetResult());
		Assert.Same(failure, thrown.delayedException);
		Assert.True(future.IsDone);
	}
}
