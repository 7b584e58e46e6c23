using System;

namespace App
{
    /// <summary>
    /// The SECURITY_INFORMATION flags that say which parts of a security descriptor to convert.
    /// </summary>
    [Flags]
    public enum SecurityInformation : uint
    {
        Owner = 0x1,
        Group = 0x2,
        Dacl = 0x4,
        Sacl = 0x8
    }
}
