/*
 * Enumerates table rows as object arrays, also giving column count, headers and formats.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace X.CommLib.Office.Excel
{
    public interface IDataReader : IEnumerator<object[]>, IDisposable, IEnumerator
    {
        int ColumnLen { get; }

        object[] ColumnHead { get; }

        string[] ColumnFormats { get; }
    }
}
