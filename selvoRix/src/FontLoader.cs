/*
 * Creates GDI+ Font objects from a byte array, a pinned object or a file, each through a new
 * PrivateFontCollection, taking its first family. Every collection is appended to a static list
 * and never removed, so it stays reachable for the life of the process. GetFontByFile also reads
 * the OS/2 table to choose a style. Two methods turn exceptions into null, while GetResourceFont
 * and GetFileFont let them propagate.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Text;


namespace selvoRix
{
    /// <summary>
    /// 自定义字体解决方案
    /// </summary>
    public static class FontLoader
    {
        /// <summary>
        /// 已加载的字体集合; 其字体使用期间集合须保持存活, 故不释放
        /// </summary>
        private static readonly System.Collections.Generic.List<PrivateFontCollection> PrivateFontCollections = new System.Collections.Generic.List<PrivateFontCollection>();

        /// <summary>
        /// Copies the bytes to unmanaged memory and frees it right after AddMemoryFont. A null or
        /// empty array throws ArgumentNullException, which the catch prints before returning null.
        /// </summary>
        public static Font GetResoruceFont(byte[] fontFileRes, float emSize, GraphicsUnit unit = GraphicsUnit.Point)
        {
            try
            {
                if (fontFileRes == null || fontFileRes.Length == 0)
                {
                    throw new ArgumentNullException("fontFileRes");
                }
                IntPtr pFontBuffer = Marshal.AllocHGlobal(fontFileRes.Length);
                Marshal.Copy(fontFileRes, 0, pFontBuffer, fontFileRes.Length);
                Font result;
                PrivateFontCollection pfc = new PrivateFontCollection();
                // Added before loading, so a collection is kept even when the load fails.
                PrivateFontCollections.Add(pfc);
                {
                    pfc.AddMemoryFont(pFontBuffer, fontFileRes.Length);
                    Marshal.FreeHGlobal(pFontBuffer);
                    result = new Font(pfc.Families[0], emSize, FontStyle.Regular, unit);
                }
                return result;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return null;
            }
        }

        public static Font GetResourceFont(object resource, int resourceLength, float emSize)
        {
            // Pinned so the garbage collector cannot move the object while AddMemoryFont reads its
            // address. GCHandle.Alloc rejects non-blittable objects, and resourceLength must not
            // exceed the object's byte size.
            var h = GCHandle.Alloc(resource, GCHandleType.Pinned);
            var p = h.AddrOfPinnedObject();

            Font result;
            PrivateFontCollection pfc = new PrivateFontCollection();
            PrivateFontCollections.Add(pfc);
            {
                pfc.AddMemoryFont(p, resourceLength);
                h.Free();
                result = new Font(pfc.Families[0], emSize);
            }
            return result;
        }

        public static Font GetFileFont(string fontFileName, float emSize)
        {
            // A path that does not exist also throws ArgumentNullException.
            if (string.IsNullOrWhiteSpace(fontFileName) || !System.IO.File.Exists(fontFileName))
            {
                throw new ArgumentNullException("fontFileName");
            }
            Font result;
            PrivateFontCollection pfc = new PrivateFontCollection();
            PrivateFontCollections.Add(pfc);
            {
                pfc.AddFontFile(fontFileName);
                result = new Font(pfc.Families[0], emSize, FontStyle.Regular);
            }
            return result;
        }

        public static Font GetFontByFile(string fileName, float emSize = 22f, GraphicsUnit graphicsUnit = GraphicsUnit.Point)
        {
            try
            {
                FontStyle style = FontStyle.Regular;
                using (var reader = new FontReader(fileName))
                {
                    var fsSelection = reader.GetFontTable(new System.Collections.Generic.List<string>() { "OS/2" }).Os2Table.fsSelection;
                    // fsSelection bit 0 is ITALIC, bit 5 BOLD, bit 6 REGULAR; each is shifted down
                    // to 0 or 1.
                    var italic = (fsSelection & 0x01);
                    var bold = (fsSelection & 0x20) >> 5;
                    var regular = (fsSelection & 0x40) >> 6;

                    // REGULAR wins, then BOLD (with ITALIC if set), then ITALIC; with none set the
                    // style stays Regular. Example: 0x21 gives Bold | Italic, while 0x60 gives
                    // Regular.
                    if (regular == 0x01)
                    {
                        style = FontStyle.Regular;
                    }
                    else if (bold == 0x01)
                    {
                        if (italic == 0x01)
                        {
                            style = FontStyle.Bold | FontStyle.Italic;
                        }
                        else
                        {
                            style = FontStyle.Bold;
                        }
                    }
                    else if (italic == 0x01)
                    {
                        style = FontStyle.Italic;
                    }
                }
                Font result;
                PrivateFontCollection pfc = new PrivateFontCollection();
                PrivateFontCollections.Add(pfc);
                {
                    pfc.AddFontFile(fileName);
                    // No family, or a blank family name, yields null.
                    if(pfc.Families.Length<1 || string.IsNullOrWhiteSpace(pfc.Families[0].Name))
                    {
                        return null;
                    }
                    result = new Font(pfc.Families[0], emSize, style, graphicsUnit);
                }
                return result;
            }
            catch (Exception)
            {
                // Failures are not logged here; a bad file, an unreadable OS/2 table or a style
                // the family lacks all return null.
                return null;
            }
        }
    }
}
