/*
 * What a caller of these libraries writes to run each part's main job once, printing each result.
 * Needs stubs/FontCloudServer running at the ServerUrl of App.config, node on the PATH (the Adobe
 * stand-in) and the fonts named below; see README.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using albeTia;
using bralaZa;
using Corel.Interop.VGCore;
using DrateRex;
using EvdaRio;
using IxleTia;
using selvoRix;
using solteNex;
using syneTia;

namespace Example
{
    public static class Program
    {
        private const string Font = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";

        public static void Main()
        {
            // selvoRix + EvdaRio: a font's name info and its preview set
            using (var reader = new FontReader(Font))
                Console.WriteLine("selvoRix: title {0}, version {1}", reader.GetFontFileInfo()["title"], reader.GetFontFileInfo()["version"]);
            var previews = new ClientFontPreviewBuilder().Build(Font, "Preview", out var message);
            Console.WriteLine("EvdaRio: {0} preview images {1}", previews.Count, message);

            // DrateRex + IxleTia: sign in by a third-party open id (registers on first use), then the client font list
            var param = new CommonParamModel { PlatformId = 1, ClientVersion = "1.0.0", DiskSn = Machine.GetDiskVolumeSerialNumber() };
            var user = Wait<UserItem>(done => UserLoginManager.LoginAsync(new UserItem { QqOpenId = "example-user" }, param, done.Invoke));
            Console.WriteLine("DrateRex: signed in {0}, token {1}", user.Guid, user.Token);
            var fonts = Wait<Tuple<FontList, UserFontActivateMapItem, UserFontFavoriteMapItem, UserFontGroupMapItem>>(done => ClientFontManager.GetClientFontListAsync(user, done.Invoke));
            Console.WriteLine("DrateRex: {0} fonts, {1} activated", fonts.Item1.FontCount, fonts.Item2.FontList?.Count ?? 0);

            // albeTia: the authorize URL, the site's redirect back, and the user's info
            var request = (HttpWebRequest)WebRequest.Create(AuthorizationCodeManager.AuthorizationCodeUrl);
            request.AllowAutoRedirect = false;
            using (var response = request.GetResponse())
            {
                var info = UserInfoManager.GetUserInfoItem(new Uri(response.Headers["Location"]).Query);
                Console.WriteLine("albeTia: {0} ({1})", info.Nickname, info.OpenId);
            }

            // bralaZa: the CorelDRAW stand-in's session, with a text shape selected
            using (var corel = StartCopy("/bin/sleep", "CorelDRW", "30"))
            {
                var text = new Text();
                text.Story.Text = "Hello CorelDRAW";
                new Corel.Interop.CorelDRAW.Application().ActiveShape = new Shape { Type = cdrShapeType.cdrTextShape, Text = text };
                var result = CorelDrawManager.SetSelectionFont("DejaVu Sans", out var content);
                Console.WriteLine("bralaZa: {0}, '{1}' now in {2}", result, content, text.Story.Font);
                corel.Kill();
            }

            // solteNex: the Illustrator script job on its stand-in
            Environment.SetEnvironmentVariable("NODE_OPTIONS", "--require " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "host.js"));
            var document = Path.Combine(Path.GetTempPath(), "Illustrator.json");
            File.WriteAllText(document, "{ \"textFonts\": [ { \"name\": \"DejaVuSans\", \"family\": \"DejaVu Sans\" } ], " +
                                        "\"documents\": [ { \"textFrames\": [ { \"contents\": \"Hello Illustrator\", \"selection\": \"Hello\" } ] } ] }");
            using (var illustrator = StartCopy(Which("node"), "Illustrator", ""))
            {
                Thread.Sleep(1000);
                var result = IllustratorManager.SetSelectionFontByPostNameByscript("DejaVuSans", out var content);
                Console.WriteLine("solteNex: {0}, '{1}' set in DejaVuSans", result, content.TrimEnd());
                illustrator.Kill();
            }

            // syneTia: two files zipped
            var zip = new MyCompresser().CompressZipBuffer(new List<string> { Font, document });
            Console.WriteLine("syneTia: zip of 2 files, {0} bytes", zip.Length);
        }

        private static T Wait<T>(Action<Action<T>> start)
        {
            var done = new ManualResetEvent(false);
            var result = default(T);
            start(value => { result = value; done.Set(); });
            done.WaitOne(30000);
            return result;
        }

        /// <summary>
        /// Starts a copy of a program under an application's name, in the temp folder.
        /// </summary>
        private static Process StartCopy(string program, string name, string arguments)
        {
            var exe = Path.Combine(Path.GetTempPath(), name);
            File.Copy(program, exe, true);
            Process.Start("chmod", "+x " + exe).WaitForExit();
            return Process.Start(new ProcessStartInfo(exe, arguments) { UseShellExecute = false });
        }

        private static string Which(string program)
        {
            var which = Process.Start(new ProcessStartInfo("sh", "-c \"command -v " + program + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            return which.StandardOutput.ReadLine();
        }
    }
}
