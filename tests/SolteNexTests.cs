/*
 * Runs the solteNex application managers' script jobs against copies of the node executable named
 * like each application. Each copy preloads host.js through NODE_OPTIONS and keeps a JSON document
 * beside its executable. RunningApp sets up one such process, tests read its document back to see
 * which text got the new font, and Dispose stops the process and restores PATH. StartSlowly makes
 * later copies start a second late, and ComJobsReportNotRunning checks the results when no
 * application is running.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;
using solteNex;
using syneTia;
using Xunit;
using static Tests.CloudServer;

namespace Tests
{
    /// <summary>
    /// These tests change process-wide environment variables and depend on which named processes
    /// exist, so the collection turns off parallel runs.
    /// </summary>
    [CollectionDefinition("adobe", DisableParallelization = true)]
    public class AdobeCollection
    {
    }

    /// <summary>
    /// Runs the script jobs against stubs/Adobe: a copy of node named like the application, which
    /// runs the generated script against a JSON document beside it.
    /// </summary>
    [Collection("adobe")]
    public class SolteNexTests
    {
        /// <summary>
        /// Construction copies node into a new folder under the application's name, writes the
        /// document and starts the copy; Dispose kills it.
        /// </summary>
        private sealed class RunningApp : IDisposable
        {
            private readonly Process _idle;
            /// <summary>
            /// PATH as it was at construction, which Dispose restores.
            /// </summary>
            private readonly string _path = Environment.GetEnvironmentVariable("PATH");
            public readonly string DocumentFile;

            /// <param name="helper">another copy of node in the same folder, put on PATH</param>
            public RunningApp(string name, JObject document, string helper = null)
            {
                // Every node started from now on preloads host.js from the test output folder.
                // This replaces NODE_OPTIONS outright, so a delay added by StartSlowly in an
                // earlier test is dropped.
                Environment.SetEnvironmentVariable("NODE_OPTIONS", "--require " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "host.js"));
                var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
                var exe = Path.Combine(dir, name);
                // The first line of `command -v node` gives node's path, and the copy takes the
                // application's name so a process lookup by that name finds it.
                File.Copy(Process.Start(new ProcessStartInfo("sh", "-c \"command -v node\"") { UseShellExecute = false, RedirectStandardOutput = true }).StandardOutput.ReadLine(), exe);
                // The execute bit is set explicitly before the copy is started.
                Process.Start("chmod", "+x " + exe).WaitForExit();
                // The helper, such as wscript.exe, is a second copy put first on PATH, so a job
                // that launches it by name reaches that copy.
                if (helper != null)
                {
                    File.Copy(exe, Path.Combine(dir, helper));
                    Environment.SetEnvironmentVariable("PATH", dir + Path.PathSeparator + _path);
                }
                // The document sits beside the executable as name + ".json".
                DocumentFile = Path.Combine(dir, name + ".json");
                File.WriteAllText(DocumentFile, document.ToString());
                // The copy is started without arguments and serves as the running application the
                // jobs look for.
                _idle = Process.Start(new ProcessStartInfo(exe) { UseShellExecute = false });
                // Waits at most 50 × 100 ms = 5 s for the lookup to report this executable, and
                // carries on quietly if it never does.
                for (var i = 0; i < 50 && ProcessManager.GetProcessExecutablePath(name) != exe; i++) Thread.Sleep(100);
            }

            /// <summary>
            /// Parsed afresh on every access, so the script's changes are visible.
            /// </summary>
            public JObject Document => JObject.Parse(File.ReadAllText(DocumentFile));

            public void Dispose()
            {
                // Killing and waiting leaves no process of that name for later not-running checks.
                _idle.Kill();
                _idle.WaitForExit();
                Environment.SetEnvironmentVariable("PATH", _path);
            }
        }

        /// <summary>
        /// The copies started from now on take a second before they read their script, as a busy application does.
        /// </summary>
        private static void StartSlowly()
        {
            // The preloaded script blocks node's main thread for 1000 ms with Atomics.wait on a
            // buffer that is never notified. Prepending it keeps host.js loaded until the next
            // RunningApp resets NODE_OPTIONS.
            var slow = Path.Combine(Path.GetTempPath(), "slow-start.js");
            File.WriteAllText(slow, "Atomics.wait(new Int32Array(new SharedArrayBuffer(4)), 0, 0, 1000);");
            Environment.SetEnvironmentVariable("NODE_OPTIONS", "--require " + slow + " " + Environment.GetEnvironmentVariable("NODE_OPTIONS"));
        }

        /// <summary>
        /// The active layer is index 1, a text layer. The nested set adds two text layers, one
        /// repeating the same font, for the used-font listing.
        /// </summary>
        private static JObject PhotoshopDocument() => JObject.Parse(@"{ documents: [ { activeLayer: 1, layers: [
            { typename: 'ArtLayer', kind: 'NORMAL' },
            { typename: 'ArtLayer', kind: 'TEXT', textItem: { contents: 'Poster title', font: 'DejaVuSerif' } },
            { typename: 'LayerSet', layers: [ { typename: 'ArtLayer', kind: 'TEXT', textItem: { contents: 'x', font: 'Cantarell-Regular' } },
                                              { typename: 'ArtLayer', kind: 'TEXT', textItem: { contents: 'y', font: 'DejaVuSerif' } } ] } ] } ] }");

        [Fact]
        public void IllustratorScriptSetsSelectedTextFont()
        {
            // The job returns NoRunning when no process of that name exists.
            Assert.Equal(AdobeErrorType.NoRunning, IllustratorManager.SetSelectionFontByPostNameByscript("DejaVuSans-Bold", out _));
            using (var app = new RunningApp("Illustrator", JObject.Parse(@"{
                textFonts: [ { name: 'DejaVuSans', family: 'DejaVu Sans' }, { name: 'DejaVuSans-Bold', family: 'DejaVu Sans' } ],
                documents: [ { textFrames: [ { contents: 'Hello world', selection: 'Hello', font: 'DejaVuSans' },
                                             { contents: 'Other', selection: null, font: 'DejaVuSans' } ] } ] }")))
            {
                // Only the frame with a selection gets the font, and content returns the selected
                // text "Hello", not the whole frame.
                Assert.Equal(AdobeErrorType.None, IllustratorManager.SetSelectionFontByPostNameByscript("DejaVuSans-Bold", out var content));
                Assert.Equal("Hello", content);
                var frames = app.Document["documents"][0]["textFrames"];
                Assert.Equal("DejaVuSans-Bold", (string)frames[0]["font"]);
                Assert.Equal("DejaVuSans", (string)frames[1]["font"]);
            }
        }

        [Fact]
        public void PhotoshopScriptSetsActiveTextLayerFont()
        {
            using (var app = new RunningApp("Photoshop", PhotoshopDocument()))
            {
                Assert.Equal(AdobeErrorType.None, PhotoshopManager.SetSelectionFontByPostNameByscript("DejaVuSans-Bold", out var content));
                Assert.Equal("Poster title", content);
                Assert.Equal("DejaVuSans-Bold", (string)app.Document["documents"][0]["layers"][1]["textItem"]["font"]);
                // The executable path is the document path without .json, and this overload
                // targets that copy directly.
                var exe = Path.ChangeExtension(app.DocumentFile, null);
                Assert.Equal(AdobeErrorType.None, PhotoshopManager.SetSelectionFontByPostNameByscript("Cantarell-Regular", exe, out content));
                Assert.Equal("Cantarell-Regular", (string)app.Document["documents"][0]["layers"][1]["textItem"]["font"]);
            }
        }

        [Fact]
        public void PhotoshopScriptListsUsedFonts()
        {
            // The first delegate receives an error result and the second the font list, and each
            // is asserted through Wait.
            Assert.Equal(AdobeErrorType.NoRunning, Wait<AdobeErrorType>(h => PhotoshopManager.GetUsedFontsByscript(h.Invoke, null)));
            using (new RunningApp("Photoshop", PhotoshopDocument()))
            {
                var fonts = Wait<List<string>>(h => PhotoshopManager.GetUsedFontsByscript(null, h.Invoke));
                // Each font is listed once in the order first seen, the nested layers included, so
                // the repeated serif font appears once.
                Assert.Equal(new[] { "DejaVuSerif", "Cantarell-Regular" }, fonts);
            }
            // no document open: the script writes no list, and the wait ends in an error
            using (new RunningApp("Photoshop", JObject.Parse("{ documents: [] }")))
                Assert.Equal(AdobeErrorType.LayerError, Wait<AdobeErrorType>(h => PhotoshopManager.GetUsedFontsByscript(h.Invoke, null)));
            Assert.Empty(PhotoshopManager.GetPhotoshopExeFileNameList());
        }

        [Fact]
        public void AfterEffectsScriptSetsSelectedLayerFonts()
        {
            using (var app = new RunningApp("AfterFX", JObject.Parse(@"{ project: { activeItem: { typename: 'CompItem', layers: [
                { selected: true, text: { text: 'Intro', font: 'DejaVuSans' } }, { selected: false, text: { text: 'Credits', font: 'DejaVuSans' } } ] } } }")))
            {
                // The change can appear after the call returns, so the document is polled for up
                // to 5 s.
                Assert.Equal(AdobeErrorType.None, AfterfxManager.SetSelectionFontByPostNameByscript("DejaVuSerif", out _));
                var layers = app.Document["project"]["activeItem"]["layers"];
                for (var i = 0; i < 50 && (string)layers[0]["text"]["font"] != "DejaVuSerif"; i++)
                {
                    Thread.Sleep(100);
                    layers = app.Document["project"]["activeItem"]["layers"];
                }
                Assert.Equal("DejaVuSerif", (string)layers[0]["text"]["font"]);
                Assert.Equal("DejaVuSans", (string)layers[1]["text"]["font"]);
                // With later copies starting a second late, the assertion right after the call
                // requires the job to have waited for the script's result.
                StartSlowly();
                Assert.Equal(AdobeErrorType.None, AfterfxManager.SetSelectionFontByPostNameByscript("DejaVuSans-Bold", out _));
                Assert.Equal("DejaVuSans-Bold", (string)app.Document["project"]["activeItem"]["layers"][0]["text"]["font"]);
            }
        }

        [Fact]
        public void XdScriptSetsFirstSelectedItemFont()
        {
            Assert.Equal(AdobeErrorType.NoRunning, XdManager.SetSelectionFontByPostNameByscript("DejaVuSerif", out _));
            using (var app = new RunningApp("XD", JObject.Parse(@"{ items: [ { text: 'Logo', fontFamily: 'DejaVuSans', selected: false },
                { text: 'Title', fontFamily: 'DejaVuSans', selected: true }, { text: 'Subtitle', fontFamily: 'DejaVuSans', selected: true } ] }")))
            {
                // Each run changes only the first selected item, index 1, and leaves it as the
                // only selected one, clearing the third's flag.
                foreach (var fontName in new[] { "DejaVuSerif", "DejaVuSans-Bold" })
                {
                    Assert.Equal(AdobeErrorType.None, XdManager.SetSelectionFontByPostNameByscript(fontName, out _));
                    var items = app.Document["items"];
                    Assert.Equal(fontName, (string)items[1]["fontFamily"]);
                    Assert.Equal("DejaVuSans", (string)items[0]["fontFamily"]);
                    Assert.Equal("DejaVuSans", (string)items[2]["fontFamily"]);
                    Assert.Equal(new[] { false, true, false }, items.Select(item => (bool)item["selected"]));
                }
            }
        }

        [Fact]
        public void InDesignScriptThroughWscriptSetsFirstSelectedTextFont()
        {
            // wscript.exe is put on PATH as a second node copy, so the job reaches the application
            // through that name.
            using (var app = new RunningApp("InDesign", JObject.Parse(@"{ documents: [ { name: 'Poster.indd' } ], selection: [
                { contents: 'Title', appliedFont: 'DejaVuSans' }, { contents: 'Subtitle', appliedFont: 'DejaVuSans' } ] }"), "wscript.exe"))
            {
                foreach (var fontName in new[] { "DejaVuSerif-Bold", "Cantarell-Regular" })
                {
                    Assert.Equal(AdobeErrorType.None, InDesignManager.SetSelectionFontByPostNameByscript(fontName, out _));
                    var selection = app.Document["selection"];
                    // Only the first selection entry gets the font, and the document is polled as
                    // in the other script jobs.
                    for (var i = 0; i < 50 && (string)selection[0]["appliedFont"] != fontName; i++)
                    {
                        Thread.Sleep(100);
                        selection = app.Document["selection"];
                    }
                    Assert.Equal(fontName, (string)selection[0]["appliedFont"]);
                    Assert.Equal("DejaVuSans", (string)selection[1]["appliedFont"]);
                }
                // With the delayed start, the result is again expected straight after the call.
                StartSlowly();
                Assert.Equal(AdobeErrorType.None, InDesignManager.SetSelectionFontByPostNameByscript("DejaVuSans-Bold", out _));
                Assert.Equal("DejaVuSans-Bold", (string)app.Document["selection"][0]["appliedFont"]);
            }
        }

        [Fact]
        public void ComJobsReportNotRunning()
        {
            // With no application running, the COM calls report false or NoRunning, and the
            // document calls return without throwing.
            Assert.False(IllustratorManager.IsRunning());
            Assert.False(IllustratorManager.SetSelectionFont("DejaVu Sans"));
            Assert.Equal(AdobeErrorType.NoRunning, IllustratorManager.SetSelectionFontByPostName("DejaVuSans", out _));
            Assert.False(PhotoshopManager.IsRunning());
            Assert.False(PhotoshopManager.SetSelectionFont("DejaVu Sans"));
            Assert.Equal(AdobeErrorType.NoRunning, PhotoshopManager.SetSelectionFontByPostName("DejaVuSans", out _));
            IllustratorManager.CreateDocument();
            IllustratorManager.OpenDocument("/tmp/none.ai");
            IllustratorManager.OpenAndSaveAsPdf("/tmp/none.ai");
            // The InDesign COM setter returns FontError with a non-empty message instead, while
            // its script variant gives NoRunning once no copy is running.
            Assert.Equal(AdobeErrorType.FontError, InDesignManager.SetSelectionFontByPostName("DejaVuSans", out var message));
            Assert.NotEmpty(message);
            Assert.Equal(AdobeErrorType.NoRunning, InDesignManager.SetSelectionFontByPostNameByscript("DejaVuSans", out _));
        }
    }
}
