/*
 * Declares submitting a callable and getting back a Future for its result.
 */
namespace Executors
{
	public interface IExecutor
	{
		Future<T> Submit<T>(ICallable<T> callable);
	}
}
