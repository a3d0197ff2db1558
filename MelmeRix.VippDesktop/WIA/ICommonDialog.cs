/*
 * Declares for COM interop a dual, dispatchable interface identified by its GUID. TypeIdentifier
 * marks it as a local type matched to the COM type by that GUID. Its two members are called
 * through dispatch IDs 3 and 7: ShowSelectDevice returns a Device, and ShowTransfer takes an Item
 * and returns a VARIANT as object.
 */
namespace WIA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("B4760F13-D9F3-4DF8-94B5-D225F86EE9A1"), TypeIdentifier]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface ICommonDialog
    {
        [DispId(3),  MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
        Device ShowSelectDevice([In] WiaDeviceType DeviceType = WiaDeviceType.UnspecifiedDeviceType, [In] bool AlwaysSelectDevice = false, [In] bool CancelError = false);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Struct)]
        object ShowTransfer([In, MarshalAs(UnmanagedType.Interface)] Item Item, [In, MarshalAs(UnmanagedType.BStr)] string FormatID = "{00000000-0000-0000-0000-000000000000}", [In] bool CancelError = false);
    }
}
