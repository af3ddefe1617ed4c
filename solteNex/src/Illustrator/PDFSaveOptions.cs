/*
 * Embeds Illustrator's PDF save options as a type-equivalent IDispatch COM interface, so members
 * are invoked through IDispatch; only the Compatibility setting, typed by AiPDFCompatibility, is
 * exposed.
 */
#pragma warning disable 1591

namespace Illustrator
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("79B77AE4-699A-45F7-8F16-309C0C5FA1AA")]
    public interface PDFSaveOptions
    {
        
        Illustrator.AiPDFCompatibility Compatibility
        {
            get;
            set;
        }
    }
}
#pragma warning restore 1591
