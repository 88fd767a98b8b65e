using System;

namespace X.CommLib.Calculator
{
    public static class CharHelper
    {
        /// <summary>
        /// The number a hex text stands for, "21E7" gives 8679; other text throws.
        /// </summary>
        public static int GetNumFromHEX(string hex)
        {
            return Convert.ToInt32(hex, 16);
        }
    }
}
