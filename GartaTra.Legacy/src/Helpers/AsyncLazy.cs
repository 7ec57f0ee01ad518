/*
 * Runs the factory on the thread pool once, at the first await, and gives every later awaiter the
 * same cached task, including a faulted one.
 */
namespace GartaTra.Legacy.Helpers
{
    public class AsyncLazy<T>
    {
        readonly Lazy<Task<T>> instance;
        public AsyncLazy(Func<T> factory) =>
            instance = new Lazy<Task<T>>(() => Task.Run(factory));
        public AsyncLazy(Func<Task<T>> factory) =>
            instance = new Lazy<Task<T>>(() => Task.Run(factory));
        public System.Runtime.CompilerServices.TaskAwaiter<T>
            GetAwaiter() => this.instance.Value.GetAwaiter();
    }
}
