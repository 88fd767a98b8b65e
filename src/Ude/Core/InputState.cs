/*
 * Byte classes seen in input: pure ASCII, escape-sequence ASCII, or high bytes.
 */
namespace Ude.Core
{
    internal enum InputState
    {
        PureASCII,
        EscASCII,
        Highbyte
    }
}
