namespace X.CommLib.Threader
{
    public enum TaskThreaderState
    {
        /// <summary>
        /// Running is 0, so a new state field starts as Running, not Stopped.
        /// </summary>
        Running,
        Stopped,
        /// <summary>
        /// Stopped, as the threader spells it.
        /// </summary>
        Stoped = Stopped,
        Ready,
        Errors,
        Quited,
        Closing,
        WaittingOnSignal,
    }
}
