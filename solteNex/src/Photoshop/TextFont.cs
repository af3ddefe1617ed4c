/*
 * Read-only dispatch view of a font in the Photoshop namespace, giving its PostScript name and
 * family as strings.
 */
#pragma warning disable 1591

namespace Photoshop
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("C88838E3-5A82-4EE7-A66C-E0360C9B0356")]
    public interface TextFont
    {
        
        /// <summary>
        /// TextItem.Font is a plain string rather than a TextFont reference, so moving a font from
        /// this object to a text item means copying a string property such as this one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1884312398)]
        string PostScriptName
        {
            [System.Runtime.InteropServices.DispIdAttribute(1884312398)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Family has its own DispId and no setter; it comes back as a BSTR converted to a .NET
        /// string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1883653710)]
        string Family
        {
            [System.Runtime.InteropServices.DispIdAttribute(1883653710)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
#pragma warning restore 1591
