// Stands in for the Active DS COM type library (ActiveDs, activeds.tlb): the interfaces that the
// program uses. Directory attributes such as pwdLastSet and maxPwdAge come back from a directory
// as this large-integer object, a 64-bit number in two 32-bit halves.
using System.Runtime.InteropServices;

namespace ActiveDs
{
    [ComImport]
    [Guid("9068270B-0939-11D1-8BE1-00C04FD8D503")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IADsLargeInteger
    {
        [DispId(2)]
        int HighPart { get; }

        [DispId(3)]
        int LowPart { get; }
    }
}
