/*
 * Dispatch view of a layer in the Photoshop namespace, giving its kind and its text item.
 * Document.ActiveLayer returns it as a plain object, so code reaches this interface by casting
 * that object to ArtLayer.
 */
#pragma warning disable 1591

namespace Photoshop
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("16BE80A3-57B1-4871-83AC-7F844EEEB1CA")]
    public interface ArtLayer
    {
        
        /// <summary>
        /// Kind is read and written as a PsLayerKind integer on one DispId; comparing it with
        /// PsLayerKind.psTextLayer (2) is how callers can separate text layers from the other 23
        /// kinds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1265200740)]
        Photoshop.PsLayerKind Kind
        {
            [System.Runtime.InteropServices.DispIdAttribute(1265200740)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1265200740)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-only link to the layer's TextItem, which carries the text and the font name as
        /// strings.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1884058196)]
        Photoshop.TextItem TextItem
        {
            [System.Runtime.InteropServices.DispIdAttribute(1884058196)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
#pragma warning restore 1591
