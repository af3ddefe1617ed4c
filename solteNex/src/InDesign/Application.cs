/*
 * Embeds InDesign's Application COM interface as a type-equivalent local type whose members all
 * come from _Application; missing-doc warnings are off.
 */
#pragma warning disable 1591

namespace InDesign
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("ABD4CBB2-0CFE-11D1-801D-0060B03C02E4")]
    public interface Application : InDesign._Application
    {
    }
}
#pragma warning restore 1591
