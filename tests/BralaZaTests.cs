/*
 * Checks CorelDrawManager against a fake CorelDRW process and interop objects the test builds
 * itself. While the process runs, a selected text shape takes the new font and reports its text,
 * and a rectangle gives ShapeNotExist with empty content. Once the process is killed, IsRunning is
 * false and SetSelectionFont returns ProcessNotRunning.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using bralaZa;
using Corel.Interop.VGCore;
using norriNiaCorelDrawCommonLibrary;
using Xunit;

namespace Tests
{
    public class BralaZaTests
    {
        /// <summary>
        /// Starts a process named CorelDRW: a copy of sleep made under that name.
        /// </summary>
        private static Process StartCorelDraw()
        {
            // A new GUID-named folder lets the copy be named exactly CorelDRW without clashing
            // with copies from earlier runs.
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            var exe = Path.Combine(dir, "CorelDRW");
            File.Copy("/bin/sleep", exe);
            // chmod makes the copy executable, and WaitForExit makes sure that has happened before
            // the copy is started.
            Process.Start("chmod", "+x " + exe).WaitForExit();
            return Process.Start(exe, "60");
        }

        [Fact]
        public void SetsTheSelectedTextFont()
        {
            using (var corel = StartCorelDraw())
            {
                try
                {
                    // Waits up to 50 × 100 ms, about five seconds, for the new process to be seen.
                    for (var i = 0; i < 50 && !CorelDrawManager.IsRunning(); i++) Thread.Sleep(100);
                    Assert.True(CorelDrawManager.IsRunning());
                    var text = new Text();
                    text.Story.Text = "Hello";
                    text.Story.Font = "Old Font";
                    new Corel.Interop.CorelDRAW.Application().ActiveShape = new Shape { Type = cdrShapeType.cdrTextShape, Text = text };
                    Assert.Equal(CorelDrawErrorType.Good, CorelDrawManager.SetSelectionFont("DejaVu Sans", out var content));
                    Assert.Equal("Hello", content);
                    Assert.Equal("DejaVu Sans", text.Story.Font);

                    new Corel.Interop.CorelDRAW.Application().ActiveShape = new Shape { Type = cdrShapeType.cdrRectangleShape };
                    Assert.Equal(CorelDrawErrorType.ShapeNotExist, CorelDrawManager.SetSelectionFont("DejaVu Sans", out content));
                    Assert.Equal("", content);
                }
                finally
                {
                    // The process is killed and awaited, so the checks after the using see no
                    // running process.
                    corel.Kill();
                    corel.WaitForExit();
                }
            }
            Assert.False(CorelDrawManager.IsRunning());
            Assert.Equal(CorelDrawErrorType.ProcessNotRunning, CorelDrawManager.SetSelectionFont("DejaVu Sans", out _));
        }
    }
}
