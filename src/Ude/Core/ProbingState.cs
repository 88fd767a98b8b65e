/*
 * Charset prober result: still detecting, found it, or ruled out.
 */
namespace Ude.Core
{
    public enum ProbingState
    {
        Detecting = 0,
        FoundIt = 1,
        NotMe = 2
    }
}
