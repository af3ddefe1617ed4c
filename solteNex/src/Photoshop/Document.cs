/*
 * Dispatch view of a document in the Photoshop namespace, exposing only its active layer.
 */
#pragma warning disable 1591

namespace Photoshop
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("B1ADEFB6-C536-42D6-8A83-397354A769F8")]
    public interface Document
    {
        
        /// <summary>
        /// Typed object and marshaled as IDispatch rather than as ArtLayer, so using it needs a
        /// cast such as (ArtLayer)doc.ActiveLayer, and a failed cast throws InvalidCastException.
        /// Setting it sends any IDispatch object to the host.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1668435058)]
        object ActiveLayer
        {
            [System.Runtime.InteropServices.DispIdAttribute(1668435058)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1668435058)]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
    }
}
#pragma warning restore 1591
