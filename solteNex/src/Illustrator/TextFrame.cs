/*
 * Dispatch view of one text frame, obtained by enumerating Document.TextFrames; it exposes the
 * frame's text selection and whether the frame itself is selected.
 */
#pragma warning disable 1591

namespace Illustrator
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("F0692236-A49A-474D-9745-715426856760")]
    public interface TextFrame
    {
        
        /// <summary>
        /// Typed dynamic because the getter returns a VARIANT whose contents this interface does
        /// not fix; member access on the result is bound at run time, so a wrong member name fails
        /// only when that line runs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1936026725)]
        dynamic TextSelection
        {
            [System.Runtime.InteropServices.DispIdAttribute(1936026725)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Readable and writable bool on one DispId; the value crosses the dispatch boundary as a
        /// VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1936026723)]
        bool Selected
        {
            [System.Runtime.InteropServices.DispIdAttribute(1936026723)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1936026723)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
    }
}
#pragma warning restore 1591
