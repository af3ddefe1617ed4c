/*
 * Dispatch view of a layer's text content in the Photoshop namespace, reached through
 * ArtLayer.TextItem; Contents and Font are both read-write strings.
 */
#pragma warning disable 1591

namespace Photoshop
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("E7A940CD-9AC7-4D76-975D-24D6BA0FDD16")]
    public interface TextItem
    {
        
        /// <summary>
        /// Contents is a BSTR in both directions; assigning a .NET string replaces the whole text
        /// in one dispatch call, and each read makes a new call rather than using a cached copy.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1885564532)]
        string Contents
        {
            [System.Runtime.InteropServices.DispIdAttribute(1885564532)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1885564532)]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Font is a string, not a TextFont; its DispId matches _Application.Fonts on a different
        /// interface, which is allowed since dispatch IDs are scoped per interface. Nothing at this
        /// layer checks that an assigned name is one the host knows.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1665560180)]
        string Font
        {
            [System.Runtime.InteropServices.DispIdAttribute(1665560180)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter sends the string as a BSTR; a null string marshals as a null BSTR.
            [System.Runtime.InteropServices.DispIdAttribute(1665560180)]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
    }
}
#pragma warning restore 1591
