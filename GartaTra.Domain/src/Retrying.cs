using System.Reflection;

namespace GartaTra.Domain
{
    /// <summary>
    /// Stands between the caller and a Refit client, so that a call can be made again: each call that
    /// answers Task&lt;HttpResponseMessage&gt; waits TimeOut at most and is sent again up to RetryCount
    /// times when it fails, times out or gets a 5xx reply.
    /// </summary>
    public class Retrying<T> : DispatchProxy where T : class
    {
        private T _target;
        private int _retryCount;
        private TimeSpan _timeOut;

        public static T Around(T target, int retryCount, TimeSpan timeOut)
        {
            var client = DispatchProxy.Create<T, Retrying<T>>();
            var retrying = (Retrying<T>)(object)client;
            retrying._target = target;
            retrying._retryCount = retryCount;
            retrying._timeOut = timeOut;
            return client;
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            if (targetMethod.ReturnType != typeof(Task<HttpResponseMessage>))
                return targetMethod.Invoke(_target, args);
            return Send(() => (Task<HttpResponseMessage>)targetMethod.Invoke(_target, args));
        }

        private async Task<HttpResponseMessage> Send(Func<Task<HttpResponseMessage>> call)
        {
            for (var attempt = 0; ; attempt++)
            {
                try
                {
                    var response = await call().WaitAsync(_timeOut);
                    if ((int)response.StatusCode < 500 || attempt >= _retryCount)
                        return response;
                    response.Dispose();
                }
                catch (Exception e) when (attempt < _retryCount && e is HttpRequestException or TimeoutException or TaskCanceledException)
                {
                }
            }
        }
    }
}
