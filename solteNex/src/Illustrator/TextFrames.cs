/*
 * Collection view of a document's text frames, reached through Document.TextFrames and meant to be
 * walked with foreach.
 */
#pragma warning disable 1591

namespace Illustrator
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    using System.Reflection;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Reflection.DefaultMemberAttribute("Item")]
    [System.Runtime.InteropServices.GuidAttribute("3CC63F1C-EA9C-4636-A16C-63808C42691E")]
    public interface TextFrames : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// DispId -4 is the standard COM new-enum member; the custom marshaler wraps the enumerator
        /// object the host returns in a .NET IEnumerator, and new hides the inherited
        /// IEnumerable.GetEnumerator so this declaration is the one foreach binds to. Each item
        /// comes back as object and must be cast, for example to TextFrame.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshal" +
            "er, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
            "d50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
    }
}
#pragma warning restore 1591
