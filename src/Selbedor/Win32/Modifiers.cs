/*
 * Modifier key bit masks, combinable with OR, e.g. Ctrl+Shift is 0x6.
 */
namespace SelbeDor.Win32
{
    /// <summary>
    /// 定义了辅助键的掩码常量
    /// </summary>
    public enum Modifiers
    {
        MOD_ALT = 0x1,
        MOD_CONTROL = 0x2,
        MOD_SHIFT = 0x4,
        MOD_WIN = 0x8
    }
}
