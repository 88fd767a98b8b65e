/*
 * Carries one state and message for the state-change event; TaskThreader builds a fresh instance
 * on each report, and both values can still be changed by handlers.
 */
namespace X.CommLib.Threader
{
    public class TaskThreaderStateChangedEventArgs
    {
        private TaskThreaderState _threadState;
        private string _message;

        public TaskThreaderState ThreadState { get { return _threadState; } set { _threadState = value; } }

        public string Message { get { return _message; } set { _message = value; } }

        public TaskThreaderStateChangedEventArgs(TaskThreaderState threadState, string message)
        {
            _threadState = threadState;
            _message = message;
        }
    }
}
