/*
 * Checks the EvdaRio preview and sample-image builders, the font list comparers and the tree-node
 * converter against fonts installed on the test machine. Preview sets are built in memory and on
 * disk, then decoded and checked by pixel colour with the SelvoRixTests helpers. Refusal cases
 * pass same-name, extensionless and corrupt files and match the exact messages. The comparer and
 * converter tests build small FontItem lists and trees by hand, then assert their ordering and the
 * conversion between items and nodes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvdaRio;
using IxleTia;
using Xunit;

namespace Tests
{
    public class EvdaRioTests
    {
        /// <summary>
        /// Each call makes a new, uniquely named folder under the system temp path and returns it
        /// with a trailing separator, so callers can add file names by plain concatenation.
        /// </summary>
        private static string TempDir() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName + Path.DirectorySeparatorChar;

        [Theory]
        [InlineData(SelvoRixTests.Sans)]
        [InlineData(SelvoRixTests.Otf)]
        public void PreviewSetHas24Images(string fontFile)
        {
            // The in-memory overload returns images keyed by file name with base64 PNG text as
            // values, which Decode reads back. It reports problems through message, which is empty
            // on success.
            var images = new ClientFontPreviewBuilder().Build(fontFile, "Preview", out var message);
            Assert.Equal("", message);
            // 24 = 3 sizes × 4 kinds × 2 backgrounds, the same combinations the nested loops walk.
            // For example, the first key is name_F_W_32.png.
            Assert.Equal(24, images.Count);
            var name = Path.GetFileNameWithoutExtension(fontFile);
            foreach (var size in new[] { 32, 48, 72 })
                foreach (var kind in new[] { "F", "N", "E", "S" })
                {
                    using (var white = SelvoRixTests.Decode(images[name + "_" + kind + "_W_" + size + ".png"]))
                    using (var black = SelvoRixTests.Decode(images[name + "_" + kind + "_B_" + size + ".png"]))
                    {
                        // W images have a white top-left pixel and B images a black one; only the
                        // white ones are also checked for pure black ink.
                        Assert.Equal(Color.White.ToArgb(), white.GetPixel(0, 0).ToArgb());
                        Assert.Equal(Color.Black.ToArgb(), black.GetPixel(0, 0).ToArgb());
                        Assert.True(SelvoRixTests.CountPixels(white, Color.Black) > 0);
                    }
                }
        }

        [Fact]
        public void PreviewSetRefusals()
        {
            var dir = TempDir();
            // An .otf and a .ttf with the same base name in one folder make the builder refuse the
            // .otf, and every message starts with the full input path.
            File.Copy(SelvoRixTests.Otf, dir + "Twin.otf");
            File.Copy(SelvoRixTests.Sans, dir + "Twin.ttf");
            var builder = new ClientFontPreviewBuilder();
            Assert.Null(builder.Build(dir + "Twin.otf", "x", out var twin));
            Assert.Equal(dir + "Twin.otf exist ttf.", twin);
            Assert.Null(builder.Build(dir + "NoExtension", "x", out var bare));
            Assert.Equal(dir + "NoExtension extension is null.", bare);
            // The overload that writes to a folder returns a list of messages instead of null, and
            // an empty list means success; here the same refusal is its single entry.
            Assert.Equal(new List<string> { dir + "Twin.otf exist ttf." }, builder.Build(dir + "Twin.otf", dir, "x", false));
            File.WriteAllText(dir + "Broken.otf", "not a font");
            // Content that is not a font gives a message starting with the path and "fail: " for
            // either extension; only that prefix is fixed.
            Assert.StartsWith(dir + "Broken.otf fail: ", builder.Build(dir + "Broken.otf", dir, "x", false).First());
            File.WriteAllText(dir + "Broken.ttf", "not a font");
            Assert.StartsWith(dir + "Broken.ttf fail: ", builder.Build(dir + "Broken.ttf", dir, "x", false).First());
        }

        [Theory]
        [InlineData(SelvoRixTests.Sans)]
        [InlineData(SelvoRixTests.Otf)]
        public void PreviewFilesAreWritten(string fontFile)
        {
            var dir = TempDir();
            // With an output folder given, the builder writes PNG files named like the in-memory
            // keys and returns no messages.
            Assert.Empty(new ClientFontPreviewBuilder().Build(fontFile, dir, "Sample", false));
            var files = Directory.GetFiles(dir, "*.png");
            Assert.Equal(24, files.Length);
            // The S kind on black at size 48 must hold pure white pixels, that is light text on a
            // dark background.
            using (var image = new Bitmap(dir + Path.GetFileNameWithoutExtension(fontFile) + "_S_B_48.png"))
                Assert.True(SelvoRixTests.CountPixels(image, Color.White) > 0);
        }

        [Fact]
        public void SampleImagesShowGlyphs()
        {
            var dir = TempDir();
            // The constructor reads the font at once; ExceptionMessage stays null on success and
            // starts with "fail: " for a missing or non-font file.
            var chinese = new EvdaRio.FontImageBuilder(SelvoRixTests.Chinese);
            Assert.Null(chinese.ExceptionMessage);
            // BuildImageCh returns "success" and writes a 600×400 image whose corner is the
            // (41,41,41) background. More than 2000 pure white pixels show that glyphs were drawn.
            Assert.Equal("success", chinese.BuildImageCh(dir + "ch.png"));
            using (var image = new Bitmap(dir + "ch.png"))
            {
                Assert.Equal(new Size(600, 400), image.Size);
                Assert.Equal(Color.FromArgb(41, 41, 41).ToArgb(), image.GetPixel(0, 0).ToArgb());
                Assert.True(SelvoRixTests.CountPixels(image, Color.White) > 2000);
            }
            Assert.Equal("success", new EvdaRio.FontImageBuilder(SelvoRixTests.Sans).BuildImageEn(dir + "en.png"));
            using (var image = new Bitmap(dir + "en.png"))
            {
                // The Latin sample uses a (74,92,153) background instead, again with white text.
                Assert.Equal(Color.FromArgb(74, 92, 153).ToArgb(), image.GetPixel(0, 0).ToArgb());
                Assert.True(SelvoRixTests.CountPixels(image, Color.White) > 2000);
            }
            // The static FontImageBuilder1.BuildImage reports only true or false and gives the
            // same 600×400 size.
            Assert.True(FontImageBuilder1.BuildImage(SelvoRixTests.Chinese, dir + "one.png"));
            Assert.Equal(new Size(600, 400), new Bitmap(dir + "one.png").Size);

            // Construction with a missing path does not throw; the error is kept, and a later
            // build returns "fail: font is invalid".
            var missing = new EvdaRio.FontImageBuilder("/no/such.ttf");
            File.WriteAllText(dir + "junk.ttf", "not a font");
            Assert.StartsWith("fail: ", new EvdaRio.FontImageBuilder(dir + "junk.ttf").ExceptionMessage);
            Assert.StartsWith("fail: ", missing.ExceptionMessage);
            Assert.Equal("fail: font is invalid", missing.BuildImageEn(dir + "x.png"));
            Assert.False(FontImageBuilder1.BuildImage("/no/such.ttf", dir + "y.png"));
            // A zero-length file also makes the static builder return false rather than throw.
            File.WriteAllBytes(dir + "empty.ttf", new byte[0]);
            Assert.False(FontImageBuilder1.BuildImage(dir + "empty.ttf", dir + "z.png"));
        }

        [Fact]
        public void ComparersSortFontLists()
        {
            // The expected name order Alpha, beta, gamma shows that neither the leading space in "
            // beta" nor letter case decides the order.
            var fonts = new FontList
            {
                new FontItem { Id = 1, ProductName = " beta", Ordinal = 2, ApplyHot = 5, UserOrdinal = 3, AppendOrdinal = 1 },
                new FontItem { Id = 2, ProductName = "Alpha", Ordinal = 3, ApplyHot = 9, UserOrdinal = 1, AppendOrdinal = 2 },
                new FontItem { Id = 3, ProductName = "gamma", Ordinal = 1, ApplyHot = 1, UserOrdinal = 2, AppendOrdinal = 3 }
            };
            // Each comparer sorts a fresh copy, so the shared list keeps its order for the next
            // call.
            Func<IComparer<FontItem>, int[]> sorted = comparer =>
            {
                var copy = new FontList();
                copy.AddRange(fonts);
                copy.Sort(comparer);
                return copy.Select(f => f.Id).ToArray();
            };
            // The ordinal, user-ordinal and append-ordinal comparers sort ascending, so Ordinal
            // 1,2,3 gives ids 3,1,2. The hot comparer sorts descending, so ApplyHot 9,5,1 gives
            // ids 2,1,3.
            Assert.Equal(new[] { 3, 1, 2 }, sorted(new FontOrdinalComparer()));
            Assert.Equal(new[] { 2, 1, 3 }, sorted(new FontNameComparer()));
            Assert.Equal(new[] { 2, 1, 3 }, sorted(new FontHotComparer()));
            Assert.Equal(new[] { 2, 3, 1 }, sorted(new FontUserOrdinalComparer()));
            Assert.Equal(new[] { 1, 2, 3 }, sorted(new FontAppendOrdinalComparer()));
            // A null operand compares equal rather than lower.
            Assert.Equal(0, new FontOrdinalComparer().Compare(null, fonts[0]));
        }

        [Fact]
        public void TreeNodesRoundTrip()
        {
            var group = new FontItem
            {
                IsGroup = true, ProductSetName = "Set",
                Children = new FontList { new FontItem { ProductName = "One", Format = "ttf", Version = "1.0" }, new FontItem { ProductName = "Two" } }
            };
            // A group node takes its text from ProductSetName, or from GroupTag once that is set,
            // and gets one child node per child named by ProductName.
            var node = FontItemTreeNodeConverter.GetTreeNode(group);
            Assert.Equal("Set", node.Text);
            Assert.Equal(new[] { "One", "Two" }, node.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // Passing true appends format and version, so "One", "ttf" and "1.0" become "One(ttf,
            // 1.0)".
            Assert.Equal("One(ttf, 1.0)", FontItemTreeNodeConverter.GetTreeNode(group, true).Nodes[0].Text);
            group.GroupTag = "Tagged";
            Assert.Equal("Tagged", FontItemTreeNodeConverter.GetTreeNode(group).Text);

            // After a child node is removed, converting back returns the same group object with
            // Children matching the remaining nodes.
            node.Nodes.RemoveAt(0);
            var back = FontItemTreeNodeConverter.GetFontItem(node);
            Assert.Same(group, back);
            Assert.Equal("Two", back.Children.Single().ProductName);
            // A node whose Tag is not a font item gives null, while a null item throws
            // ArgumentNullException.
            Assert.Null(FontItemTreeNodeConverter.GetFontItem(new TreeNode { Tag = "x" }));
            Assert.Throws<ArgumentNullException>(() => FontItemTreeNodeConverter.GetTreeNode((FontItem)null));

            // FontSetItem nodes show Name, convert back to the same object, and a FontItem node
            // gives null from GetFontSetItem.
            var set = new FontSetItem { Name = "Sans" };
            var setNode = FontItemTreeNodeConverter.GetTreeNode(set);
            Assert.Equal("Sans", setNode.Text);
            Assert.Same(set, FontItemTreeNodeConverter.GetFontSetItem(setNode));
            Assert.Null(FontItemTreeNodeConverter.GetFontSetItem(node));
        }
    }
}
