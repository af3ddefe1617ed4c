/*
 * Drives a running CorelDRAW instance through its COM interop types. GetRunningApplication returns
 * an Application object only when ProcessManager finds a CorelDRW process, and IsRunning and
 * SetSelectionFont both rely on it. SetSelectionFont sets the font of the active text shape and
 * reports the outcome as a CorelDrawErrorType. Test is a console probe.
 */
using System;
using Corel.Interop.CorelDRAW;
using Corel.Interop.VGCore;
using syneTia;
using norriNiaCorelDrawCommonLibrary;

namespace bralaZa
{
    public static class CorelDrawManager
    {
        public static void Test()
        {
            try
            {
                var application = new Corel.Interop.CorelDRAW.Application();
                Shape shape = application.ActiveShape;
                Console.WriteLine(shape);
                // A null ActiveShape throws here, and the catch prints the message.
                if (shape.Type == cdrShapeType.cdrTextShape)
                {
                    // The value of the assignment, the font name, is what gets printed.
                    Console.WriteLine(shape.Text.Story.Font = "汉仪尚巍手书W");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        public static bool IsRunning()
        {
            try
            {
                return GetRunningApplication() != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static CorelDrawErrorType SetSelectionFont(string fontName, out string content)
        {
            // The out value must be set on every path, so each failure return leaves it empty.
            content = "";
            var application = GetRunningApplication();
            if (application == null) return CorelDrawErrorType.ProcessNotRunning;
            Shape shape = application.ActiveShape;
            if (shape == null || shape.Type != cdrShapeType.cdrTextShape) return CorelDrawErrorType.ShapeNotExist;
            Text text = shape.Text;
            if (text == null) return CorelDrawErrorType.ShapeNotExist;
            text.Story.Font = fontName;
            // Read after the font change, so the caller gets the story's whole text.
            content = text.Story.Text;
            return CorelDrawErrorType.Good;
        }

        private static Corel.Interop.CorelDRAW.Application GetRunningApplication()
        {
            // The result stays null when no process is found or when creation throws.
            Corel.Interop.CorelDRAW.Application application = null;
            try
            {
                if (ProcessManager.GetProcessByName("CorelDRW") != null)
                    application = new Corel.Interop.CorelDRAW.Application();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return application;
        }
    }
}
