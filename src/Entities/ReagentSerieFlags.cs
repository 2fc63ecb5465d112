/*
 * Combinable bit flags for barcode or manual creation and modification; None sets no bit.
 */
using System;

namespace DataAccess.Entities
{
    [Flags]
    public enum ReagentSerieFlags
    {
        None = 0,
        BarcodeCreated = 1 << 0, //1
        ManualCreated = 1 << 1, //2
        BarcodeModified = 1 << 2, //4
        ManualModified = 1 << 3, //8
    }
}
