/*
 * Integer codes for the kind of a layer, read and written through ArtLayer.Kind; the values run
 * without gaps from 1 to 24.
 */
#pragma warning disable 1591

namespace Photoshop
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    
    
    /// <summary>
    /// The values travel as raw integers through ArtLayer.Kind, so changing any number would make
    /// the kinds read from the host mismatch these names.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute("e891ee9a-d0ae-4cb4-8871-f92c0109f18e", "Photoshop.PsLayerKind")]
    public enum PsLayerKind
    {
        
        /// <summary>
        /// No member is 0, so default(PsLayerKind) matches no named kind.
        /// </summary>
        psNormalLayer = 1,
        
        psTextLayer = 2,
        
        psSolidFillLayer = 3,
        
        psGradientFillLayer = 4,
        
        psPatternFillLayer = 5,
        
        psLevelsLayer = 6,
        
        psCurvesLayer = 7,
        
        psColorBalanceLayer = 8,
        
        psBrightnessContrastLayer = 9,
        
        psHueSaturationLayer = 10,
        
        psSelectiveColorLayer = 11,
        
        psChannelMixerLayer = 12,
        
        psGradientMapLayer = 13,
        
        psInversionLayer = 14,
        
        psThresholdLayer = 15,
        
        psPosterizeLayer = 16,
        
        psSmartObjectLayer = 17,
        
        psPhotoFilterLayer = 18,
        
        psExposureLayer = 19,
        
        psLayer3D = 20,
        
        psVideoLayer = 21,
        
        psBlackAndWhiteLayer = 22,
        
        psVibrance = 23,
        
        psColorLookup = 24,
    }
}
#pragma warning restore 1591
