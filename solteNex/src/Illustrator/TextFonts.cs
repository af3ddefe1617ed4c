/*
 * Embeds Illustrator's text-font collection as a type-equivalent IDispatch COM interface with no
 * members of its own, so fonts are reached by enumerating it; Item is marked its default member.
 */
#pragma warning disable 1591

namespace Illustrator
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Reflection.DefaultMemberAttribute("Item")]
    [System.Runtime.InteropServices.GuidAttribute("7D59B35F-96A1-433C-B0AB-B6CE3938DCE3")]
    public interface TextFonts : System.Collections.IEnumerable
    {
    }
}
#pragma warning restore 1591
