/*
 * Combinable failure flags: LayerError | FontError = 6 records both, and None (0) means no flag.
 */
using System;
using Microsoft.Win32;
using Illustrator;
using InDesign;
using syneTia;
using Path = System.IO.Path;

namespace solteNex
{
    [Flags]
    public enum AdobeErrorType
    {
        None = 0,
        NoRunning = 1,
        LayerError = 2,
        FontError = 4,
    }
}
