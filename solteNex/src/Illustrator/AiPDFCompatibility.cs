/*
 * Integer codes for PDF compatibility levels; each value equals the number in its member name,
 * running from 4 to 8, and is sent to the host unchanged.
 */
#pragma warning disable 1591

namespace Illustrator
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    
    
    [System.Runtime.InteropServices.TypeIdentifierAttribute("3271c7d8-d207-4c7c-b2b4-7f3da9d1a8f9", "Illustrator.AiPDFCompatibility")]
    public enum AiPDFCompatibility
    {
        aiAcrobat4 = 4,
        aiAcrobat5 = 5,
        aiAcrobat6 = 6,
        aiAcrobat7 = 7,
        aiAcrobat8 = 8,
    }
}
#pragma warning restore 1591
