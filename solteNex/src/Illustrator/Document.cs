/*
 * Dispatch interop view of an open document in the Illustrator namespace: Close and SaveAs act on
 * it, and TextFrames leads to the frame collection, whose enumeration yields TextFrame objects.
 * Every member is reached by DispId through IDispatch, so the DispIds, not the names, tie it to
 * the host.
 */
#pragma warning disable 1591

namespace Illustrator
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("95CD20AB-AD72-11D3-B086-0010A4F5C335")]
    public interface Document
    {
        
        /// <summary>
        /// Saving is an optional VARIANT, so Close() may be called with no argument; C# then passes
        /// Type.Missing in its place.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1668050803)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Close([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Saving);
        
        /// <summary>
        /// SaveIn is a required path sent as a BSTR; Options is an optional VARIANT, so this layer
        /// accepts any options object or none and does no type checking on it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1398161747)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveAs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string SaveIn, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Options);
        
        /// <summary>
        /// Read-only; each read is a fresh IDispatch call to the host rather than a cached field,
        /// so a caller that iterates repeatedly can hold the returned collection in a local.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1666472033)]
        Illustrator.TextFrames TextFrames
        {
            [System.Runtime.InteropServices.DispIdAttribute(1666472033)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
#pragma warning restore 1591
