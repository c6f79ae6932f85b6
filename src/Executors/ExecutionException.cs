using System;
namespace Executors
{
	/// <summary>
	/// Exception class that indicates that an exception was thrown during execution of a task.
	/// </summary>
	public class ExecutionException : Exception
	{
		/// <summary>
		/// Gets exception, which was throw when task was executed.
		/// </summary>
		public readonly Exception delayedException;

		/// <summary>
		/// Keeps the task's original exception; the base Exception gets no message or inner
		/// exception.
		/// </summary>
		public ExecutionException(Exception delayedException) {
			this.delayedException = delayedException;
		}
	}
}
