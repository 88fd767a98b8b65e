/*
 * Detection confidence: pending, best guess, certain, or no charset matched.
 */
namespace Ude
{
    public enum DetectionConfidence
    {
        NoAnswerYet,
        BestAnswer,
        SureAnswer,
        NoAnswerMatch
    }
}
