/*
 * Renders preview images of one font file in two ways. The dictionary-returning Build keeps each
 * image as a string keyed by its file name and stops at the first failure. The list-returning
 * Build asks the renderer to write each image under a target directory and gathers every failure
 * message. Both branch on the lowercased extension, sending .otf files to a GlyphTypefaceManager
 * and .ttf files to a FontImageBuilder. Both loop over the three sizes in _fontSizeList and
 * request eight images per size, so a fully rendered font yields 24 images. The two renderer
 * instances and the size list live in fields shared by every call on the same builder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using selvoRix;
using selvoRix.ImageBuilder;

namespace EvdaRio
{
    public class ClientFontPreviewBuilder
    {
        /// <summary>
        /// Point sizes rendered per font, in this order. Each entry yields eight images whose names
        /// include the size, so adding a size adds eight new, distinct names rather than colliding
        /// with existing ones.
        /// </summary>
        readonly List<int> _fontSizeList = new List<int>
        {
            32, 48, 72
        };

        /// <summary>
        /// Renderer used only by the .otf branches; its calls take no trailing numeric argument.
        /// </summary>
        readonly GlyphTypefaceManager _glyphTypefaceManager = new GlyphTypefaceManager();

        /// <summary>
        /// Renderer used only by the .ttf branches; every call to it passes 96 as its final
        /// argument.
        /// </summary>
        readonly selvoRix.ImageBuilder.FontImageBuilder _fontImgBuilder = new selvoRix.ImageBuilder.FontImageBuilder();

        /// <summary>
        /// Sample text for the _E_ images; the file-writing Build also uses it for the _S_ images
        /// when the font counts as Latin.
        /// </summary>
        const string EnText = "the quick brown fox jumps over the lazy dog";

        const string KoText = "동해 물과 백두산이 마르고 닳도록 하느님이 보우하사 우리나라 만세";

        /// <summary>
        /// 构建该字体文件的预览图片
        /// <para>英文、数字、指定字符图片（black 32、48、72 + white 32、48、72）</para>
        /// <para>_E_: 英文； _F_: 字体文件名； _N_: 数字； _S_: 指定字符</para>
        /// </summary>
        /// <param name="fontFileName">字体文件名</param>
        /// <param name="previewText">预览字符</param>
        /// <param name="exceptionMessage">异常消息</param>
        /// <returns>成功：文件名-字符流  失败：空值</returns>
        public Dictionary<string, string> Build(string fontFileName, string previewText, out string exceptionMessage)
        {
            // Path.GetExtension gives an empty string for a name without a dot and null for a null
            // name, and the check below catches both. For example, "Foo" returns null with the
            // message "Foo extension is null.".
            string extension = Path.GetExtension(fontFileName);

            if (string.IsNullOrWhiteSpace(extension))
            {
                exceptionMessage = fontFileName + " extension is null.";
                return null;
            }

            // Maps output file name to the renderer's returned string; it is handed back only when
            // no render failed.
            var fileImageInfo = new Dictionary<string, string>();

            // Lowercasing lets ".OTF" or ".Otf" take the .otf branch. An extension matching
            // neither case skips both branches, and the call returns an empty dictionary with an
            // empty exceptionMessage.
            switch (extension.ToLower())
            {
                case ".otf":
                    #region

                    // A non-blank extension implies a dot, so LastIndexOf never yields -1 here.
                    // The path minus its extension gets ".ttf" appended: "fonts/Foo.otf" is
                    // checked as "fonts/Foo.ttf", and if that file exists the .otf is not rendered
                    // at all.
                    if (File.Exists(fontFileName.Substring(0, fontFileName.LastIndexOf('.')) + ".ttf"))
                    {
                        // Returns before any image is requested, so the caller gets null plus this
                        // message and no partial result.
                        exceptionMessage = fontFileName + " exist ttf.";
                        return null;
                    }

                    // Each pass requests the font-name image (empty text), digits, the English
                    // sample and the caller's text, each in two colour orders. The _W_ key goes
                    // with the Black-then-White argument order and _B_ with White-then-Black. For
                    // size 48 of "Foo.otf" the keys run from Foo_F_W_48.png to Foo_S_B_48.png.
                    foreach (var fs in _fontSizeList)
                    {
                        //字体名称 黑底 白底
                        var fileName = string.Format("{0}_F_W_{1}.png", Path.GetFileNameWithoutExtension(fontFileName), fs);
                        // A returned string starting with "fail: " marks a failed render; any
                        // other string is stored as that image's content.
                        var r = _glyphTypefaceManager.BuildFontImageBase64String(fontFileName, "", Color.Black, Color.White, true, fs);
                        if (r.StartsWith("fail: "))
                        {
                            // The first failure ends the whole call. Images already built are
                            // discarded with the dictionary, and the caller receives null with the
                            // font name prefixed to the renderer's text.
                            exceptionMessage = fontFileName + " fail: " + r;
                            return null;
                        }
                        // Dictionary.Add throws on a repeated key. That cannot happen within one
                        // call, because every key combines a distinct tag, colour order and size.
                        fileImageInfo.Add(fileName, r);

                        fileName = string.Format("{0}_F_B_{1}.png", Path.GetFileNameWithoutExtension(fontFileName), fs);
                        // Same empty text with the colour arguments swapped gives the _B_ variant.
                        r = _glyphTypefaceManager.BuildFontImageBase64String(fontFileName, "", Color.White, Color.Black, true, fs);
                        if (r.StartsWith("fail: "))
                        {
                            exceptionMessage = fontFileName + " fail: " + r;
                            return null;
                        }
                        fileImageInfo.Add(fileName, r);

                        //字符数字 黑底 白底
                        fileName = string.Format("{0}_N_W_{1}.png", Path.GetFileNameWithoutExtension(fontFileName), fs);
                        // Fixed digit string rendered for the _N_ pair at the current size.
                        r = _glyphTypefaceManager.BuildFontImageBase64String(fontFileName, "1234567890", Color.Black, Color.White, true, fs);
                        if (r.StartsWith("fail: "))
                        {
                            exceptionMessage = fontFileName + " fail: " + r;
                            return null;
                        }
                        fileImageInfo.Add(fileName, r);

                        fileName = string.Format("{0}_N_B_{1}.png", Path.GetFileNameWithoutExtension(fontFileName), fs);
                        r = _glyphTypefaceManager.BuildFontImageBase64String(fontFileName, "1234567890", Color.White, Color.Black, true, fs);
                        if (r.StartsWith("fail: "))
                        {
                            exceptionMessage = fontFileName + " fail: " + r;
                            return null;
                        }
                        fileImageInfo.Add(fileName, r);

                        //英文字符 黑底 白底
                        fileName = string.Format("{0}_E_W_{1}.png", Path.GetFileNameWithoutExtension(fontFileName), fs);
                        // The English sample fills the _E_ pair; unlike the list-returning Build,
                        // this method never substitutes it for previewText.
                        r = _glyphTypefaceManager.BuildFontImageBase64String(fontFileName, EnText, Color.Black, Color.White, true, fs);
                        if (r.StartsWith("fail: "))
                        {
                            exceptionMessage = fontFileName + " fail: " + r;
                            return null;
                        }
                        fileImageInfo.Add(fileName, r);

                        fileName = string.Format("{0}_E_B_{1}.png", Path.GetFileNameWithoutExtension(fontFileName), fs);
                        r = _glyphTypefaceManager.BuildFontImageBase64String(fontFileName, EnText, Color.White, Color.Black, true, fs);
                        if (r.StartsWith("fail: "))
                        {
                            exceptionMessage = fontFileName + " fail: " + r;
                            return null;
                        }
                        fileImageInfo.Add(fileName, r);

                        //指定字符 黑底 白底
                        fileName = string.Format("{0}_S_W_{1}.png", Path.GetFileNameWithoutExtension(fontFileName), fs);
                        // previewText is trimmed before rendering, so leading and trailing spaces
                        // never reach the renderer. A null previewText throws
                        // NullReferenceException here, after the first six images of size 32 were
                        // already requested.
                        r = _glyphTypefaceManager.BuildFontImageBase64String(fontFileName, previewText.Trim(), Color.Black, Color.White, true, fs);
                        if (r.StartsWith("fail: "))
                        {
                            exceptionMessage = fontFileName + " fail: " + r;
                            return null;
                        }
                        fileImageInfo.Add(fileName, r);

                        fileName = string.Format("{0}_S_B_{1}.png", Path.GetFileNameWithoutExtension(fontFileName), fs);
                        // Trim runs again for the swapped-colour image; the text passed is
                        // identical to the _S_W_ one.
                        r = _glyphTypefaceManager.BuildFontImageBase64String(fontFileName, previewText.Trim(), Color.White, Color.Black, true, fs);
                        if (r.StartsWith("fail: "))
                        {
                            exceptionMessage = fontFileName + " fail: " + r;
                            return null;
                        }
                        fileImageInfo.Add(fileName, r);
                    }
                    #endregion
                    // Without a matching .ttf, an .otf that reaches here has produced all 24
                    // entries.
                    break;
                case ".ttf":
                    #region

                    // The .ttf branch has no sibling-file check and uses the same eight images per
                    // size and the same key scheme. It renders through _fontImgBuilder with 96 as
                    // an extra final argument.
                    foreach (var fs in _fontSizeList)
                    {
                        //字体名称 黑底 白底
                        var fileName = string.Format("{0}_F_W_{1}.png", Path.GetFileNameWithoutExtension(fontFileName), fs);
                        // Same "fail: " prefix contract as the .otf branch: a failing result
                        // returns null at once and discards what was built.
                        var r = _fontImgBuilder.BuildFontImageBase64String(fontFileName, "", Color.Black, Color.White, true, fs, 96);
                        if (r.StartsWith("fail: "))
                        {
                            exceptionMessage = fontFileName + " fail: " + r;
                            return null;
                        }
                        fileImageInfo.Add(fileName, r);

                        fileName = string.Format("{0}_F_B_{1}.png", Path.GetFileNameWithoutExtension(fontFileName), fs);
                        r = _fontImgBuilder.BuildFontImageBase64String(fontFileName, "", Color.White, Color.Black, true, fs, 96);
                        if (r.StartsWith("fail: "))
                        {
                            exceptionMessage = fontFileName + " fail: " + r;
                            return null;
                        }
                        fileImageInfo.Add(fileName, r);

                        //字符数字 黑底 白底
                        fileName = string.Format("{0}_N_W_{1}.png", Path.GetFileNameWithoutExtension(fontFileName), fs);
                        // Digits for the _N_ pair, requested through the .ttf renderer.
                        r = _fontImgBuilder.BuildFontImageBase64String(fontFileName, "1234567890", Color.Black, Color.White, true, fs, 96);
                        if (r.StartsWith("fail: "))
                        {
                            exceptionMessage = fontFileName + " fail: " + r;
                            return null;
                        }
                        fileImageInfo.Add(fileName, r);

                        fileName = string.Format("{0}_N_B_{1}.png", Path.GetFileNameWithoutExtension(fontFileName), fs);
                        r = _fontImgBuilder.BuildFontImageBase64String(fontFileName, "1234567890", Color.White, Color.Black, true, fs, 96);
                        if (r.StartsWith("fail: "))
                        {
                            exceptionMessage = fontFileName + " fail: " + r;
                            return null;
                        }
                        fileImageInfo.Add(fileName, r);

                        //英文字符 黑底 白底
                        fileName = string.Format("{0}_E_W_{1}.png", Path.GetFileNameWithoutExtension(fontFileName), fs);
                        // English sample for the _E_ pair at the current size.
                        r = _fontImgBuilder.BuildFontImageBase64String(fontFileName, EnText, Color.Black, Color.White, true, fs, 96);
                        if (r.StartsWith("fail: "))
                        {
                            exceptionMessage = fontFileName + " fail: " + r;
                            return null;
                        }
                        fileImageInfo.Add(fileName, r);

                        fileName = string.Format("{0}_E_B_{1}.png", Path.GetFileNameWithoutExtension(fontFileName), fs);
                        r = _fontImgBuilder.BuildFontImageBase64String(fontFileName, EnText, Color.White, Color.Black, true, fs, 96);
                        if (r.StartsWith("fail: "))
                        {
                            exceptionMessage = fontFileName + " fail: " + r;
                            return null;
                        }
                        fileImageInfo.Add(fileName, r);

                        //指定字符 黑底 白底
                        fileName = string.Format("{0}_S_W_{1}.png", Path.GetFileNameWithoutExtension(fontFileName), fs);
                        // The trimmed caller text for the _S_ pair. As in the .otf branch,
                        // previewText must not be null.
                        r = _fontImgBuilder.BuildFontImageBase64String(fontFileName, previewText.Trim(), Color.Black, Color.White, true, fs, 96);
                        if (r.StartsWith("fail: "))
                        {
                            exceptionMessage = fontFileName + " fail: " + r;
                            return null;
                        }
                        fileImageInfo.Add(fileName, r);

                        fileName = string.Format("{0}_S_B_{1}.png", Path.GetFileNameWithoutExtension(fontFileName), fs);
                        r = _fontImgBuilder.BuildFontImageBase64String(fontFileName, previewText.Trim(), Color.White, Color.Black, true, fs, 96);
                        if (r.StartsWith("fail: "))
                        {
                            exceptionMessage = fontFileName + " fail: " + r;
                            return null;
                        }
                        fileImageInfo.Add(fileName, r);
                    }

                    #endregion
                    // Only reached after all three sizes succeeded for a .ttf.
                    break;
            }
            // Reached after full success or an unmatched extension. The empty message marks no
            // error, and the dictionary holds 24 entries for a rendered font or none otherwise.
            exceptionMessage = "";
            return fileImageInfo;
        }


        /// <summary>
        /// 构建该字体文件的预览图片
        /// <para>英文、数字、指定字符图片（black 32、48、72 + white 32、48、72）</para>
        /// <para>_E_: 英文； _F_: 字体文件名； _N_: 数字； _S_: 指定字符</para>
        /// </summary>
        /// <param name="fontFileName">字体文件全名</param>
        /// <param name="desDir">目标文件目录</param>
        /// <param name="previewText">指定文字</param>
        /// <param name="isLatinFont">是否为拉丁字体 文件小于100k时使用</param>
        public List<string> Build(string fontFileName, string desDir, string previewText, bool isLatinFont)
        {
            // This overload reports problems only through the returned list; it never returns
            // null.
            string extension = Path.GetExtension(fontFileName);

            if (string.IsNullOrWhiteSpace(extension))
            {
                // A blank or missing extension yields a one-message list and writes nothing.
                return new List<string> { fontFileName + " extension is null." };
            }

            // Unlike the dictionary Build, a failed image does not stop the loop. Each failure is
            // appended here and the remaining images are still requested, so one call can collect
            // up to 24 messages.
            var errMessageList = new List<string>();

            // An extension other than .otf or .ttf matches no case and returns an empty list,
            // exactly as full success does.
            switch (extension.ToLower())
            {
                case ".otf":
                    #region

                    // For example, "fonts/Foo.otf" is skipped with one message when
                    // "fonts/Foo.ttf" exists beside it.
                    if (File.Exists(fontFileName.Substring(0, fontFileName.LastIndexOf('.')) + ".ttf"))
                    {
                        return new List<string> { fontFileName + " exist ttf." };
                    }
                    foreach (var fs in _fontSizeList)
                    {
                        //字体名称 黑底 白底
                        var fileName = string.Format("{0}{1}_F_W_{2}.png", desDir,
                                                     Path.GetFileNameWithoutExtension(fontFileName), fs);
                        // The output path is desDir concatenated directly with the base name, with
                        // no separator inserted. desDir "out/" gives "out/Foo_F_W_32.png", while
                        // "out" gives "outFoo_F_W_32.png" in the parent directory.
                        var r = _glyphTypefaceManager.BuildFontImage(fontFileName, fileName, "",
                                                                     System.Drawing.Color.Black, System.Drawing.Color.White, true,
                                                                     fs);
                        // For BuildFontImage, a null, empty or whitespace result means success;
                        // any other text is taken as the failure reason.
                        if (!string.IsNullOrWhiteSpace(r))
                        {
                            // The font name prefix tells which file failed, e.g. "Foo.otf fail:
                            // <reason>".
                            errMessageList.Add(fontFileName + " fail: " + r);
                        }

                        fileName = string.Format("{0}{1}_F_B_{2}.png", desDir,
                                                 Path.GetFileNameWithoutExtension(fontFileName), fs);
                        r = _glyphTypefaceManager.BuildFontImage(fontFileName, fileName, "", System.Drawing.Color.White,
                                                                 System.Drawing.Color.Black, true, fs);
                        if (!string.IsNullOrWhiteSpace(r))
                        {
                            errMessageList.Add(fontFileName + " fail: " + r);
                        }

                        //字符数字 黑底 白底
                        fileName = string.Format("{0}{1}_N_W_{2}.png", desDir,
                                                 Path.GetFileNameWithoutExtension(fontFileName), fs);
                        // Digit pair for the current size; failures are recorded and the loop
                        // moves on.
                        r = _glyphTypefaceManager.BuildFontImage(fontFileName, fileName, "1234567890",
                                                                 System.Drawing.Color.Black, System.Drawing.Color.White, true,
                                                                 fs);
                        if (!string.IsNullOrWhiteSpace(r))
                        {
                            errMessageList.Add(fontFileName + " fail: " + r);
                        }

                        fileName = string.Format("{0}{1}_N_B_{2}.png", desDir,
                                                 Path.GetFileNameWithoutExtension(fontFileName), fs);
                        r = _glyphTypefaceManager.BuildFontImage(fontFileName, fileName, "1234567890",
                                                                 System.Drawing.Color.White, System.Drawing.Color.Black, true,
                                                                 fs);
                        if (!string.IsNullOrWhiteSpace(r))
                        {
                            errMessageList.Add(fontFileName + " fail: " + r);
                        }

                        //英文字符 黑底 白底
                        fileName = string.Format("{0}{1}_E_W_{2}.png", desDir,
                                                 Path.GetFileNameWithoutExtension(fontFileName), fs);
                        // English sample pair, written under the same desDir-plus-name scheme.
                        r = _glyphTypefaceManager.BuildFontImage(fontFileName, fileName, EnText,
                                                                 System.Drawing.Color.Black, System.Drawing.Color.White, true,
                                                                 fs);
                        if (!string.IsNullOrWhiteSpace(r))
                        {
                            errMessageList.Add(fontFileName + " fail: " + r);
                        }

                        fileName = string.Format("{0}{1}_E_B_{2}.png", desDir,
                                                 Path.GetFileNameWithoutExtension(fontFileName), fs);
                        r = _glyphTypefaceManager.BuildFontImage(fontFileName, fileName, EnText,
                                                                 System.Drawing.Color.White, System.Drawing.Color.Black, true,
                                                                 fs);
                        if (!string.IsNullOrWhiteSpace(r))
                        {
                            errMessageList.Add(fontFileName + " fail: " + r);
                        }

                        //指定字符 黑底 白底
                        isLatinFont = (new FileInfo(fontFileName).Length <= 102400) | isLatinFont;
                        // The Latin test just above reads the font's size through FileInfo.Length.
                        // That throws FileNotFoundException if the font file is missing, ending
                        // the call after the first six images of size 32 were requested.
                        fileName = string.Format("{0}{1}_S_W_{2}.png", desDir,
                                                 Path.GetFileNameWithoutExtension(fontFileName), fs);
                        // The font counts as Latin if the caller said so or the file is at most
                        // 102400 bytes. For example, an 80,000-byte font gets EnText in its _S_
                        // images whatever previewText holds. previewText.Trim() runs only when the
                        // flag is false, so a null previewText is tolerated only for Latin fonts.
                        r = _glyphTypefaceManager.BuildFontImage(fontFileName, fileName, isLatinFont ? EnText : previewText.Trim(),
                                                                 System.Drawing.Color.Black, System.Drawing.Color.White, true,
                                                                 fs);
                        if (!string.IsNullOrWhiteSpace(r))
                        {
                            errMessageList.Add(fontFileName + " fail: " + r);
                        }

                        fileName = string.Format("{0}{1}_S_B_{2}.png", desDir,
                                                 Path.GetFileNameWithoutExtension(fontFileName), fs);
                        // The same flag chooses the text for the swapped-colour image. Once set
                        // true it stays true for later sizes, because it is ORed with itself.
                        r = _glyphTypefaceManager.BuildFontImage(fontFileName, fileName, isLatinFont ? EnText : previewText.Trim(), System.Drawing.Color.White,
                                                                 System.Drawing.Color.Black, true, fs);
                        if (!string.IsNullOrWhiteSpace(r))
                        {
                            errMessageList.Add(fontFileName + " fail: " + r);
                        }
                    }
                    #endregion
                    // After this, the list holds only the failures gathered across all three sizes
                    // of the .otf.
                    break;
                case ".ttf":
                    #region

                    // Same error-collecting loop as the .otf branch, but without the sibling check
                    // and rendering through _fontImgBuilder with 96 as an extra final argument.
                    foreach (var fs in _fontSizeList)
                    {
                        //字体名称 黑底 白底
                        var fileName = string.Format("{0}{1}_F_W_{2}.png", desDir,
                                                     Path.GetFileNameWithoutExtension(fontFileName), fs);
                        // The empty text again produces the _F_ pair; an empty or whitespace
                        // result counts as success.
                        var r = _fontImgBuilder.BuildFontImage(fontFileName, fileName, "",
                                                                     System.Drawing.Color.Black, System.Drawing.Color.White, true,
                                                                     fs, 96);
                        if (!string.IsNullOrWhiteSpace(r))
                        {
                            errMessageList.Add(fontFileName + " fail: " + r);
                        }

                        fileName = string.Format("{0}{1}_F_B_{2}.png", desDir,
                                                 Path.GetFileNameWithoutExtension(fontFileName), fs);
                        r = _fontImgBuilder.BuildFontImage(fontFileName, fileName, "", System.Drawing.Color.White,
                                                                 System.Drawing.Color.Black, true, fs, 96);
                        if (!string.IsNullOrWhiteSpace(r))
                        {
                            errMessageList.Add(fontFileName + " fail: " + r);
                        }

                        //字符数字 黑底 白底
                        fileName = string.Format("{0}{1}_N_W_{2}.png", desDir,
                                                 Path.GetFileNameWithoutExtension(fontFileName), fs);
                        // Digit pair through the .ttf renderer.
                        r = _fontImgBuilder.BuildFontImage(fontFileName, fileName, "1234567890",
                                                                 System.Drawing.Color.Black, System.Drawing.Color.White, true,
                                                                 fs, 96);
                        if (!string.IsNullOrWhiteSpace(r))
                        {
                            errMessageList.Add(fontFileName + " fail: " + r);
                        }

                        fileName = string.Format("{0}{1}_N_B_{2}.png", desDir,
                                                 Path.GetFileNameWithoutExtension(fontFileName), fs);
                        r = _fontImgBuilder.BuildFontImage(fontFileName, fileName, "1234567890",
                                                                 System.Drawing.Color.White, System.Drawing.Color.Black, true,
                                                                 fs, 96);
                        if (!string.IsNullOrWhiteSpace(r))
                        {
                            errMessageList.Add(fontFileName + " fail: " + r);
                        }

                        //英文字符 黑底 白底
                        fileName = string.Format("{0}{1}_E_W_{2}.png", desDir,
                                                 Path.GetFileNameWithoutExtension(fontFileName), fs);
                        // English sample pair for the _E_ names.
                        r = _fontImgBuilder.BuildFontImage(fontFileName, fileName, EnText,
                                                                 System.Drawing.Color.Black, System.Drawing.Color.White, true,
                                                                 fs, 96);
                        if (!string.IsNullOrWhiteSpace(r))
                        {
                            errMessageList.Add(fontFileName + " fail: " + r);
                        }

                        fileName = string.Format("{0}{1}_E_B_{2}.png", desDir,
                                                 Path.GetFileNameWithoutExtension(fontFileName), fs);
                        r = _fontImgBuilder.BuildFontImage(fontFileName, fileName, EnText,
                                                                 System.Drawing.Color.White, System.Drawing.Color.Black, true,
                                                                 fs, 96);
                        if (!string.IsNullOrWhiteSpace(r))
                        {
                            errMessageList.Add(fontFileName + " fail: " + r);
                        }

                        //指定字符 黑底 白底
                        isLatinFont = (new FileInfo(fontFileName).Length <= 102400) | isLatinFont;
                        fileName = string.Format("{0}{1}_S_W_{2}.png", desDir,
                                                 Path.GetFileNameWithoutExtension(fontFileName), fs);
                        // The Latin size test and the caller's flag decide between EnText and the
                        // trimmed previewText, exactly as in the .otf branch.
                        r = _fontImgBuilder.BuildFontImage(fontFileName, fileName, isLatinFont ? EnText : previewText.Trim(),
                                                                 System.Drawing.Color.Black, System.Drawing.Color.White, true,
                                                                 fs, 96);
                        if (!string.IsNullOrWhiteSpace(r))
                        {
                            errMessageList.Add(fontFileName + " fail: " + r);
                        }

                        fileName = string.Format("{0}{1}_S_B_{2}.png", desDir,
                                                 Path.GetFileNameWithoutExtension(fontFileName), fs);
                        r = _fontImgBuilder.BuildFontImage(fontFileName, fileName, isLatinFont ? EnText : previewText.Trim(), System.Drawing.Color.White,
                                                                 System.Drawing.Color.Black, true, fs, 96);
                        if (!string.IsNullOrWhiteSpace(r))
                        {
                            errMessageList.Add(fontFileName + " fail: " + r);
                        }
                    }
                    #endregion
                    // Each size has contributed from zero to eight messages.
                    break;
            }

            // An empty list means every requested image reported success, or the extension matched
            // neither branch. Each message starts with the font file name.
            return errMessageList;
        }
    }
}
