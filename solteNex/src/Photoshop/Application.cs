/*
 * Embeds Photoshop's Application COM interface as a type-equivalent local type whose members all
 * come from _Application; missing-doc warnings are off.
 */
#pragma warning disable 1591

namespace Photoshop
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5DE90358-4D0B-4FA1-BA3E-C91BBA863F32")]
    public interface Application : Photoshop._Application
    {
    }
}
#pragma warning restore 1591
