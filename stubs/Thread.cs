// Stand-in for the client framework's thread helpers (O.Common.Thread): background calls that a newer call of
// the same delegate can stop, and the auto-run group attribute.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace O.Common.Thread
{
    public enum AutoRunGroup
    {
        FrequentProcess
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class AutoRunGroupAttribute : Attribute
    {
        public AutoRunGroupAttribute(AutoRunGroup group)
        {
        }
    }

    public class AsyncContext
    {
        public volatile bool NeedStop;
    }

    public class AsyncManager
    {
        private readonly Action<Exception> fail;

        private readonly Dictionary<Delegate, AsyncContext> running = new Dictionary<Delegate, AsyncContext>();

        public AsyncManager(Action<Exception> fail)
        {
            this.fail = fail;
        }

        public void BeginInvoke<T>(Action<AsyncContext, T> action, T arg)
        {
            AsyncContext context = new AsyncContext();
            lock (running)
                running[action] = context;
            Task.Run(() =>
            {
                try
                {
                    action(context, arg);
                }
                catch (Exception ex)
                {
                    fail(ex);
                }
                finally
                {
                    lock (running)
                    {
                        AsyncContext current;
                        if (running.TryGetValue(action, out current) && current == context)
                            running.Remove(action);
                    }
                }
            });
        }

        public bool IsRunning<T>(Action<AsyncContext, T> action)
        {
            lock (running)
                return running.ContainsKey(action);
        }

        public void StopInvoke<T>(Action<AsyncContext, T> action)
        {
            AsyncContext context;
            lock (running)
            {
                if (running.TryGetValue(action, out context))
                    context.NeedStop = true;
            }
        }

        public void CallView<T>(Action<T> view, T arg)
        {
            view(arg);
        }
    }
}
