namespace Executors
{
	public class SingleThreadExecutor : IExecutor
	{
		public Future<T> Submit<T>(ICallable<T> callable)
		{
			return new Future<T>();
		}
	}
}
