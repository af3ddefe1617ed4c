/*
 * Read-only dispatch view of a font in the Illustrator namespace, giving its Name and Family as
 * strings; it is the type CharacterAttributes.TextFont reads and writes.
 */
#pragma warning disable 1591

namespace Illustrator
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("95CD20BC-AD72-11D3-B086-0010A4F5C335")]
    public interface TextFont
    {
        
        /// <summary>
        /// Both getters return BSTRs converted to .NET strings. Neither property has a setter, so
        /// changing a run's font means assigning a different TextFont to
        /// CharacterAttributes.TextFont rather than editing this object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1886282093)]
        string Name
        {
            [System.Runtime.InteropServices.DispIdAttribute(1886282093)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Family has its own DispId; it must stay distinct from Name's, since both live on this
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1886681190)]
        string Family
        {
            [System.Runtime.InteropServices.DispIdAttribute(1886681190)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
#pragma warning restore 1591
