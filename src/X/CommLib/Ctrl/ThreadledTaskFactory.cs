using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace X.CommLib.Ctrl
{
    /// <summary>
    /// Runs tasks each on a thread of its own and waits for all of them.
    /// </summary>
    public class ThreadledTaskFactory
    {
        /// <summary>
        /// One action called with each parameter added.
        /// </summary>
        public class ActionListBuilder
        {
            private readonly Action<object> _action;
            private readonly List<ThreadStart> _actions = new List<ThreadStart>();

            public ActionListBuilder(Action<object> action)
            {
                _action = action;
            }

            public void Add(object parameter)
            {
                _actions.Add(() => _action(parameter));
            }

            public ThreadStart[] ActionList
            {
                get { return _actions.ToArray(); }
            }
        }

        public int DoTask(ThreadStart[] actionList)
        {
            return DoTask((IEnumerable<ThreadStart>)actionList);
        }

        /// <summary>
        /// The number of tasks that ended without an exception.
        /// </summary>
        public static int DoTask(IEnumerable<ThreadStart> tasks)
        {
            var done = 0;
            var threads = tasks.Select(task => new Thread(() =>
            {
                task();
                Interlocked.Increment(ref done);
            })).ToList();
            threads.ForEach(thread => thread.Start());
            threads.ForEach(thread => thread.Join());
            return done;
        }
    }
}
