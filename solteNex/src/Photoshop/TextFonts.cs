/*
 * Embeds Photoshop's text-font collection as a type-equivalent IDispatch COM interface with no
 * members of its own, so fonts are reached by enumerating it; Item is marked its default member.
 */
#pragma warning disable 1591

namespace Photoshop
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Reflection.DefaultMemberAttribute("Item")]
    [System.Runtime.InteropServices.GuidAttribute("4DF0EAE8-79CA-47F6-8CE2-ED50C35BE99B")]
    public interface TextFonts : System.Collections.IEnumerable
    {
    }
}
#pragma warning restore 1591
