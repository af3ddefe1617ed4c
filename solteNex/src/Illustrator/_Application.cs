/*
 * Dispatch view of the application object in the Illustrator namespace, the entry point for the
 * other interfaces of that namespace. Open and Documents.Add produce Document objects,
 * ActiveDocument reads or switches the current one, and TextFonts returns a TextFonts collection.
 * From a Document the path runs through TextFrames and TextRange down to CharacterAttributes and
 * TextFont. Every member is late-bound by DispId through IDispatch.
 */
#pragma warning disable 1591

namespace Illustrator
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("95CD20AA-AD72-11D3-B086-0010A4F5C335")]
    public interface _Application
    {
        
        /// <summary>
        /// File is a required path sent as a BSTR; DocumentColorSpace and Options are optional
        /// VARIANTs that may be left out, in which case C# passes Type.Missing. The opened document
        /// comes back as a Document interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1097417551)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Illustrator.Document Open([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string File, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object DocumentColorSpace, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Options);
        
        /// <summary>
        /// Get and set share one DispId: reading calls Invoke as a property get, and assigning
        /// calls it as a property put carrying a Document interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1634287940)]
        Illustrator.Document ActiveDocument
        {
            [System.Runtime.InteropServices.DispIdAttribute(1634287940)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1634287940)]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-only collection; its Add method makes a new document, while Open loads an existing
        /// file.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1685021557)]
        Illustrator.Documents Documents
        {
            [System.Runtime.InteropServices.DispIdAttribute(1685021557)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Shares its DispId with CharacterAttributes.TextFont on another interface; the number
        /// only has to be unique inside _Application.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1666472038)]
        Illustrator.TextFonts TextFonts
        {
            [System.Runtime.InteropServices.DispIdAttribute(1666472038)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
#pragma warning restore 1591
