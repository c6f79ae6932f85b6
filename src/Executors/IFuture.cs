/*
 * Interfaces for a task result that reports completion and for a task that returns a value.
 */
namespace Executors {
    public interface IFuture
    {
        bool IsDone { get; }
    }
    
    public interface ICallable<T>
    {
        T Call();
    }
}
