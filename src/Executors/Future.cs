namespace Executors
{
	public class Future<T> : IFuture
	{
		public bool IsDone { get { return false; } }

		public T GetResult()
		{
			return default(T);
		}
	}
}
