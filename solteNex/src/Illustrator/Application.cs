/*
 * Embeds Illustrator's Application COM interface as a type-equivalent local type whose members all
 * come from _Application; missing-doc warnings are off.
 */
#pragma warning disable 1591

namespace Illustrator
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("95CD20AA-AD72-11D3-B086-0010A4F5C335")]
    public interface Application : Illustrator._Application
    {
    }
}
#pragma warning restore 1591
