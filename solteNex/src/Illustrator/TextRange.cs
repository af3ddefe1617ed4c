/*
 * Dispatch view of a run of text: Contents reads or replaces its characters, and
 * CharacterAttributes leads on to the run's TextFont. Reading a font therefore takes two hops,
 * TextRange to CharacterAttributes to TextFont, each a separate IDispatch call.
 */
#pragma warning disable 1591

namespace Illustrator
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("95CD20D0-AD72-11D3-B086-0010A4F5C335")]
    public interface TextRange
    {
        
        /// <summary>
        /// Contents travels as a BSTR in both directions; assigning a string sends the whole new
        /// text in one call, and each read fetches it again from the host.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1883459156)]
        string Contents
        {
            [System.Runtime.InteropServices.DispIdAttribute(1883459156)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1883459156)]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-only reference; the range has no font member of its own, so the font is read and
        /// changed through the returned object's TextFont property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1130905972)]
        Illustrator.CharacterAttributes CharacterAttributes
        {
            [System.Runtime.InteropServices.DispIdAttribute(1130905972)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
#pragma warning restore 1591
