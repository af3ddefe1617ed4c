/*
 * Dispatch view of the application object in the Photoshop namespace, the starting point for the
 * other interfaces of that namespace. Open and Documents.Add yield Document objects,
 * ActiveDocument reads or switches the current one, and Fonts returns a TextFonts collection. From
 * a Document, ActiveLayer is cast to ArtLayer, whose TextItem holds the text and the font name.
 * Every call is late-bound through IDispatch by DispId.
 */
#pragma warning disable 1591

namespace Photoshop
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("5DE90358-4D0B-4FA1-BA3E-C91BBA863F32")]
    public interface _Application
    {
        
        /// <summary>
        /// Document is a required path sent as a BSTR; As and AsSmartObject are optional VARIANTs
        /// that may be left out, in which case C# passes Type.Missing. C# named arguments use these
        /// parameter names, for example Open(path, AsSmartObject: true).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1349731151)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Photoshop.Document Open([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Document, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object As, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object AsSmartObject);
        
        /// <summary>
        /// Get and set share one DispId: reading returns a Document interface pointer, and
        /// assigning sends one back through a property put.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1883325539)]
        Photoshop.Document ActiveDocument
        {
            [System.Runtime.InteropServices.DispIdAttribute(1883325539)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1883325539)]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Same DispId as Documents.Add on the collection interface; there is no clash because each
        /// interface has its own DispId space.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1685021557)]
        Photoshop.Documents Documents
        {
            [System.Runtime.InteropServices.DispIdAttribute(1685021557)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Named Fonts here but typed TextFonts; its DispId equals TextItem.Font's, which is
        /// allowed across interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1665560180)]
        Photoshop.TextFonts Fonts
        {
            [System.Runtime.InteropServices.DispIdAttribute(1665560180)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
#pragma warning restore 1591
