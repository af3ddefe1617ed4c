/*
 * Dispatch-only interop view of a text run's character attributes, exposing just its font as a
 * readable and writable TextFont reference. Calls go through IDispatch::Invoke by DispId, so only
 * the DispId numbers bind this interface to the host; member names and member order do not matter.
 */
#pragma warning disable 1591

namespace Illustrator
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("4C78DFCD-7A09-11D4-81A0-00C04F60ECCC")]
    public interface CharacterAttributes
    {
        
        /// <summary>
        /// The same DispId sits on _Application.TextFonts, which is allowed because dispatch IDs
        /// only need to be unique within one interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1666472038)]
        Illustrator.TextFont TextFont
        {
            [System.Runtime.InteropServices.DispIdAttribute(1666472038)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Setting sends a TextFont interface pointer through a property put on the same DispId
            // as the getter, which is the way a run's font is changed.
            [System.Runtime.InteropServices.DispIdAttribute(1666472038)]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
    }
}
#pragma warning restore 1591
