/*
 * Exercises the syneTia helper library through xUnit facts, one per helper area: entity parsing
 * and validation, JSON and XML conversion, zipping, hashing, regexes, SQL ordering, geometry,
 * networking, processes and sessions. Network facts use a small in-process HttpListener server
 * bound to a free loopback port, so no outside host is contacted. The public-IP facts swap the
 * process-wide WebRequest.DefaultWebProxy, so they sit in a collection that runs without
 * parallelism and restore the proxy in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Web.SessionState;
using ICSharpCode.SharpZipLib.Zip;
using syneTia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Plain public class with a parameterless constructor and settable properties, so the XML
    /// converter can write it as an element holding Name and Size children and read it back.
    /// </summary>
    public class XmlHolder
    {
        public string Name { get; set; }
        public int Size { get; set; }
    }

    /// <summary>
    /// Nullable members let WriteValue be checked on int? and DateTime? targets, not only plain
    /// value types.
    /// </summary>
    public class NullableHolder : BaseDataEntity
    {
        public int? Size { get; set; }
        public DateTime? Day { get; set; }
    }

    public class SyneTiaTests
    {
        /// <summary>
        /// The Id property travels as lowercase "id" in JSON. Empty or malformed JSON yields an
        /// entity with Exception set rather than throwing.
        /// </summary>
        [Fact]
        public void BaseDataEntityReadsJsonAndChecksData()
        {
            var entity = BaseDataEntity.GetEntityByJson("{\"Guid\":\"g1\",\"id\":7}");
            Assert.Equal("g1", entity.Guid);
            Assert.Equal(7, entity.Id);
            Assert.True(BaseDataEntity.GetEntityByJson("").Exception);
            Assert.True(BaseDataEntity.GetEntityByJson("{bad").Exception);

            // CheckData accepts a nonzero int, a non-blank string and a non-empty list.
            Assert.True(new BaseDataEntity().CheckData(new Dictionary<string, object> { { "a", 1 }, { "b", "x" }, { "c", new List<int> { 1 } } }));
            var zero = new BaseDataEntity();
            // Zero is rejected, and the message names the failing key; the expected code 24 is
            // taken as given.
            Assert.False(zero.CheckData(new Dictionary<string, object> { { "a", 0 } }));
            Assert.Equal("param: a is invalid.", zero.ExceptionMessage);
            Assert.Equal(24, zero.ErrorCode);
            Assert.False(new BaseDataEntity().CheckData(new Dictionary<string, object> { { "s", " " } }));
            Assert.False(new BaseDataEntity().CheckData(new Dictionary<string, object> { { "l", new List<string>() } }));
            Assert.False(new BaseDataEntity().CheckData(new Dictionary<string, object> { { "n", null } }));
            // A double is rejected even though it is nonzero, so only the accepted value types
            // pass.
            Assert.False(new BaseDataEntity().CheckData(new Dictionary<string, object> { { "d", 1.5 } }));
        }

        [Fact]
        public void BaseDataEntityPropertiesAndStamps()
        {
            var entity = new BaseDataEntity();
            entity.SetPropertyValue("Guid", "abc");
            Assert.Equal("abc", entity.GetPropertyValue("Guid"));
            Assert.Null(entity.GetPropertyValue("NoSuch"));
            // A new entity's TimeStamp starts with today's yyyyMMdd, so the first eight characters
            // are compared with the clock.
            Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), entity.TimeStamp.Substring(0, 8));
            entity.TimeStamp = "20200102030405000";
            // AutoSetDateStamp takes the first eight characters of TimeStamp, giving "20200102"
            // from "20200102030405000".
            entity.AutoSetDateStamp();
            Assert.Equal("20200102", entity.DateStamp);
            // Refreshing overwrites the stamp set above with the current date.
            entity.RefreshCurrentDateTimeStamp();
            Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), entity.DateStamp);
            entity.SetException("000002", "m");
            Assert.True(entity.Exception);
        }

        /// <summary>
        /// The row mixes a long Id, a Guid, an int flag and a DBNull so the reader-based
        /// constructor's conversions are each hit: long to int, Guid to its string, 1 to true, and
        /// DBNull to null.
        /// </summary>
        [Fact]
        public void BaseDataEntityWritesValuesFromDataReader()
        {
            var table = new DataTable();
            table.Columns.Add("Id", typeof(long));
            table.Columns.Add("Guid", typeof(Guid));
            table.Columns.Add("IsDisabled", typeof(int));
            table.Columns.Add("Token", typeof(string));
            var guid = Guid.NewGuid();
            table.Rows.Add(5L, guid, 1, DBNull.Value);
            using (var reader = table.CreateDataReader())
            {
                reader.Read();
                var entity = new BaseDataEntity(reader);
                Assert.Equal(5, entity.Id);
                Assert.Equal(guid.ToString(), entity.Guid);
                Assert.True(entity.IsDisabled);
                Assert.Null(entity.Token);
            }
            var nullables = new DataTable();
            nullables.Columns.Add("Size", typeof(int));
            nullables.Columns.Add("Day", typeof(DateTime));
            nullables.Rows.Add(12, new DateTime(2026, 1, 2));
            using (var reader = nullables.CreateDataReader())
            {
                reader.Read();
                var holder = new NullableHolder();
                holder.WriteValue(reader);
                Assert.Equal(12, holder.Size);
                Assert.Equal(new DateTime(2026, 1, 2), holder.Day);
            }
        }

        /// <summary>
        /// Three serializer levels: SerializeObject keeps nulls, NullIgnore drops nulls but keeps
        /// defaults such as "id":0, and NullDefaultIgnore drops both.
        /// </summary>
        [Fact]
        public void JsonConverterIgnoresNullsAndDefaults()
        {
            var entity = new BaseDataEntity { Guid = "g" };
            var all = MyJsonConverter.SerializeObject(entity);
            Assert.Contains("\"ExceptionCode\":null", all);
            Assert.DoesNotContain("ExceptionCode", MyJsonConverter.SerializeObjectNullIgnore(entity));
            Assert.Contains("\"id\":0", MyJsonConverter.SerializeObjectNullIgnore(entity));
            Assert.DoesNotContain("\"id\"", MyJsonConverter.SerializeObjectNullDefaultIgnore(entity));
            // A null object serializes to an empty string, and unparsable JSON deserializes to
            // null instead of throwing.
            Assert.Equal("", MyJsonConverter.SerializeObject(null));
            Assert.Equal("g", MyJsonConverter.DeserializeObject<BaseDataEntity>(all).Guid);
            Assert.Null(MyJsonConverter.DeserializeObject<BaseDataEntity>("{oops"));
        }

        [Fact]
        public void XmlConverterRoundTripsThroughFileAndString()
        {
            var item = new XmlHolder { Name = "字体", Size = 12 };
            // With the third argument true the xsi namespace declaration is left out of the root
            // element; without it the declaration appears.
            var text = MyXmlConverter.Serialize(item, Encoding.UTF8, true);
            Assert.Contains("<Name>字体</Name>", text);
            Assert.DoesNotContain("xmlns:xsi", text);
            Assert.Contains("xmlns:xsi", MyXmlConverter.Serialize(item, Encoding.UTF8));
            var file = Path.GetTempFileName();
            MyXmlConverter.Serialize(item, file, Encoding.UTF8);
            var back = MyXmlConverter.Deserialize<XmlHolder>(file, Encoding.UTF8);
            Assert.Equal("字体", back.Name);
            Assert.Equal(12, back.Size);
            // Under UTF-16 the non-ASCII name still appears unescaped in the returned string.
            Assert.Contains("<Name>字体</Name>", MyXmlConverter.Serialize(item, Encoding.Unicode));
            // A document with an inline DTD entity must make Deserialize throw, so DTD content is
            // not expanded into the object.
            File.WriteAllText(file, "<!DOCTYPE x [<!ENTITY e \"v\">]><XmlHolder><Name>&e;</Name></XmlHolder>");
            Assert.ThrowsAny<Exception>(() => MyXmlConverter.Deserialize<XmlHolder>(file, Encoding.UTF8));
        }

        [Fact]
        public void CompresserZipsFilesUnderBareNames()
        {
            // A fresh GUID-named directory keeps runs from sharing files.
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            var a = Path.Combine(dir, "a.txt");
            var b = Path.Combine(dir, "b.txt");
            File.WriteAllText(a, "first");
            File.WriteAllText(b, "second");
            // The empty path and the nonexistent file are skipped, and the two real files are
            // stored under their bare names in list order, with no directory part.
            var buffer = new MyCompresser().CompressZipBuffer(new List<string> { a, b, "", Path.Combine(dir, "missing") });
            using (var zip = new ZipFile(new MemoryStream(buffer)))
            {
                Assert.Equal(new[] { "a.txt", "b.txt" }, zip.Cast<ZipEntry>().Select(e => e.Name).ToArray());
                using (var reader = new StreamReader(zip.GetInputStream(zip.GetEntry("b.txt"))))
                    Assert.Equal("second", reader.ReadToEnd());
            }
        }

        [Fact]
        public void HashesAndUrlEncoding()
        {
            // Both hashes of "abc" come back as uppercase hex.
            Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", Sha1Coder.Sha1("abc"));
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", Md5Coder.Md5("abc"));
            // Every character is percent-encoded, letters included, in lowercase hex; a multi-byte
            // character becomes one escape per UTF-8 byte.
            Assert.Equal("%41%0a", MyUrlEncoder.UrlEncode("A\n"));
            Assert.Equal("%e5%ad%97", MyUrlEncoder.UrlEncode("字"));
        }

        [Fact]
        public void RegexesAndPhoneNumbers()
        {
            // Surrounding spaces are allowed; the number needs eleven digits starting with 1, so a
            // leading 2 or only ten digits fails.
            Assert.True(MyRegex.IsTel(" 13812345678 "));
            Assert.False(MyRegex.IsTel("23812345678"));
            Assert.False(MyRegex.IsTel("1381234567"));
            Assert.True(MyRegex.IsEmail("a.b@example.com"));
            Assert.False(MyRegex.IsEmail("a.b@"));
            // A +86 prefix is stripped to the bare eleven digits, another country code gains a
            // leading plus after trimming, and input with no digits gives an empty string.
            Assert.Equal("13812345678", PhoneNumberHelper.GlobalPhoneNumberParse("+8613812345678"));
            Assert.Equal("+4413812345678", PhoneNumberHelper.GlobalPhoneNumberParse(" 4413812345678"));
            Assert.Equal("", PhoneNumberHelper.GlobalPhoneNumberParse("abc"));
        }

        [Fact]
        public void OrderBuilderJoinsTerms()
        {
            // An empty builder renders as an empty string, not a bare ORDER BY.
            var builder = new OrderBuilder();
            Assert.Equal("", builder.ToString());
            // The true flag wraps the column in convert(... using gb18030) for the sort; false
            // leaves it bare with no direction, and a one-argument term is copied verbatim. Terms
            // are joined by commas between padding spaces.
            builder.And("name", "desc", true);
            builder.And("id", false);
            builder.And("x asc");
            Assert.Equal(" ORDER BY convert(name using gb18030) desc,id,x asc ", builder.ToString());
            builder.Clear();
            Assert.Equal("", builder.ToString());
        }

        [Fact]
        public void CalculatorGeometry()
        {
            // The 3-4-5 right triangle gives a distance of exactly 5.
            Assert.Equal(5, Calculator.GetDistance(new PointF(0, 0), new PointF(3, 4)), 5);
            Assert.Equal(new PointF(1, 1), Calculator.GetMidPointF(new PointF(0, 0), new PointF(2, 2)));
            var square = new List<PointF> { new PointF(0, 0), new PointF(4, 0), new PointF(4, 4), new PointF(0, 4) };
            // (2,2) lies inside the 4-by-4 square and (5,2) lies to its right, outside.
            Assert.True(Calculator.IsPointInPolygon(new PointF(2, 2), square));
            Assert.False(Calculator.IsPointInPolygon(new PointF(5, 2), square));
            // x² − 3x + 2 has discriminant 9 − 8 = 1, so the roots are (3 ± 1)/2 = 1 and 2; their
            // output order is not relied on, hence the sort.
            Assert.True(Calculator.QuadraticEquation(1, -3, 2, out var x1, out var x2));
            Assert.Equal(new[] { 1.0, 2.0 }, new[] { x1, x2 }.OrderBy(x => x).Select(x => Math.Round(x, 5)));
            // x² + 1 has discriminant −4, so no real roots and false.
            Assert.False(Calculator.QuadraticEquation(1, 0, 1, out _, out _));
            // The square's two diagonals cross at its centre (1,1).
            var cross = Calculator.GetIntersectionLineLine(new PointF(0, 0), new PointF(2, 2), new PointF(0, 2), new PointF(2, 0), true, true);
            Assert.Equal(1, cross.X, 3);
            Assert.Equal(1, cross.Y, 3);
            Assert.True(Calculator.IsPointInSegment(new PointF(0, 0), new PointF(2, 2), new PointF(1, 1)));
            // a linear "quadratic", two horizontal lines, a slanted line through a circle
            Assert.True(Calculator.QuadraticEquation(0, 2, -4, out x1, out x2));
            // 2x − 4 = 0 gives x = 2.
            Assert.Equal(2, x1, 5);
            // Parallel lines have no crossing, reported as an empty point.
            Assert.True(Calculator.GetIntersectionLineLine(new PointF(0, 0), new PointF(2, 0), new PointF(0, 1), new PointF(2, 1), true, false).IsEmpty);
            // The line y = x meets the circle of radius √2 at (1,1) and (−1,−1), so both points
            // have X equal to Y.
            var onCircle = Calculator.GetIntersectionLineCircle(new PointF(0, 0), new PointF(1, 1), new PointF(0, 0), (float)Math.Sqrt(2));
            Assert.Equal(new[] { -1.0, 1.0 }, onCircle.Select(p => Math.Round(p.X, 3)).OrderBy(x => x));
            Assert.All(onCircle, p => Assert.Equal(p.X, p.Y, 3));
            // two parabolas that cross at (5 - sqrt(5), 4) and its mirror
            var crossing = Calculator.GetIntersectionBezier2Bezier2(new PointF(0, 0), new PointF(5, 10), new PointF(10, 0), new PointF(0, 8), new PointF(5, -2), new PointF(10, 8));
            Assert.Equal(2.764, crossing.X, 1);
            Assert.Equal(4, crossing.Y, 1);
            // the point 5 along the slanted vector, taken to the end point's height
            var leaned = Calculator.GetLeanedPointOnVector(new PointF(0, 0), new PointF(10, 10), 5);
            // X is 5·cos 45°, about 3.536, while Y is the end point's 10.
            Assert.Equal(5 / Math.Sqrt(2), leaned.X, 3);
            Assert.Equal(10, leaned.Y, 3);
        }

        [Fact]
        public void NetBaseProbesLoopback()
        {
            // Pinging loopback is expected to succeed on any host with a network stack.
            Assert.NotEmpty(NetBase.GetLocalIps());
            Assert.True(NetBase.PingIpOrDomainName("127.0.0.1"));
            var port = LoopbackServer.FreePort();
            using (var server = new LoopbackServer(port, ctx =>
                   {
                       ctx.Response.StatusCode = ctx.Request.Url.AbsolutePath == "/ok" ? 200 : 404;
                       var body = Encoding.UTF8.GetBytes("hi");
                       ctx.Response.OutputStream.Write(body, 0, body.Length);
                   }))
            {
                var url = "http://127.0.0.1:" + port;
                Assert.True(NetBase.CheckWebApi(url + "/ok"));
                // On a 404 CheckWebApi lets the WebException escape, while the Client and
                // Connection variants turn the same status into false.
                Assert.ThrowsAny<WebException>(() => NetBase.CheckWebApi(url + "/missing"));
                Assert.True(NetBase.CheckWebApiClient(url + "/ok"));
                Assert.False(NetBase.CheckWebApiClient(url + "/missing"));
                Assert.True(NetBase.CheckWebApiConnection(url + "/ok"));
                Assert.False(NetBase.CheckWebApiConnection(url + "/missing"));
            }
        }

        [Fact]
        public void OnlineImageGetterDecodesServedImage()
        {
            var port = LoopbackServer.FreePort();
            using (var server = new LoopbackServer(port, ctx =>
                   {
                       // Serves a freshly encoded 3-by-2 PNG for any path, so the decoded image's
                       // size shows the bytes were read whole.
                       using (var bitmap = new Bitmap(3, 2))
                       using (var ms = new MemoryStream())
                       {
                           bitmap.Save(ms, ImageFormat.Png);
                           ctx.Response.OutputStream.Write(ms.ToArray(), 0, (int)ms.Length);
                       }
                   }))
            {
                var image = OnlineImageGetter.GetImageByUrl("http://127.0.0.1:" + port + "/a.png");
                Assert.Equal(new Size(3, 2), image.Size);
                // Port 1 on loopback normally refuses connections, and the getter returns null
                // instead of throwing.
                Assert.Null(OnlineImageGetter.GetImageByUrl("http://127.0.0.1:1/none.png"));
            }
        }

        [Fact]
        public void ProcessManagerFindsRunningProcess()
        {
            // The running test host is looked up by its own name, so a match must exist.
            var current = System.Diagnostics.Process.GetCurrentProcess();
            Assert.NotNull(ProcessManager.GetProcessByName(current.ProcessName));
            Assert.False(string.IsNullOrWhiteSpace(ProcessManager.GetProcessExecutablePath(current)));
            // The string overload returns an empty string when no process has the name.
            Assert.Equal("", ProcessManager.GetProcessExecutablePath("no_such_process_x"));
        }

        [Fact]
        public void ProcessorIsRunningOnceTheFirstInstanceHoldsTheName()
        {
            // A GUID in the name keeps this run from seeing a name held by another run; the first
            // call claims the name and reports false, the second finds it taken.
            var name = "syneTia-test-" + Guid.NewGuid();
            Assert.False(new Processor().IsRunning(name));
            Assert.True(new Processor().IsRunning(name));
        }

        [Fact]
        public void SessionReaderWriterStoresValues()
        {
            // HttpSessionState has no public constructor, so an in-process, writable container
            // with a 10-minute timeout is built and passed to the non-public constructor through
            // reflection.
            var session = new HttpSessionStateContainer("id", new SessionStateItemCollection(), new HttpStaticObjectsCollection(),
                10, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);
            var state = (HttpSessionState)typeof(HttpSessionState).GetConstructor(
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null,
                new[] { typeof(IHttpSessionState) }, null).Invoke(new object[] { session });
            SessionReaderWriter.WriteSession(state, "k", 3);
            Assert.Equal(3, SessionReaderWriter.ReadSession(state, "k"));
            SessionReaderWriter.DeleteSession(state, "k");
            // After deletion the key reads as null.
            Assert.Null(SessionReaderWriter.ReadSession(state, "k"));
        }
    }

    /// <summary>
    /// Both public-IP facts replace the process-wide default proxy, so they must not run alongside
    /// each other or other requests.
    /// </summary>
    [CollectionDefinition("public ip", DisableParallelization = true)]
    public class PublicIpCollection
    {
    }

    /// <summary>
    /// Reads the public-IP pages from stubs/PublicIpPages, set as the proxy of every WebRequest.
    /// </summary>
    [Collection("public ip")]
    public class PublicIpTests
    {
        [Fact]
        public void GetLocalPublicIpReadsTheAddressThroughTheProxy()
        {
            var port = LoopbackServer.FreePort();
            // Starts the node script from the test output directory with the chosen port as its
            // argument; output is redirected so the test can wait on it.
            var server = Process.Start(new ProcessStartInfo("node", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "server.js") + "\" " + port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            var proxy = WebRequest.DefaultWebProxy;
            try
            {
                // Blocks until the script writes its first line, so no request reaches the proxy
                // before then.
                server.StandardOutput.ReadLine();
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
                Assert.Equal("127.0.0.1", NetBase.GetLocalPublicIp());
            }
            finally
            {
                // The proxy is restored and the node process killed and awaited even when the
                // assertion fails, so later tests do not route through a dead proxy.
                WebRequest.DefaultWebProxy = proxy;
                server.Kill();
                server.WaitForExit();
            }
        }

        [Fact]
        public void GetLocalPublicIpTakesNoAddressFromAPageWithoutTheMarker()
        {
            var port = LoopbackServer.FreePort();
            // The handler captures this variable, not its value, so reassigning it below changes
            // what later requests receive.
            var fallback = "您的本地上网IP是：<h2>10.0.0.7,</h2>";
            var proxy = WebRequest.DefaultWebProxy;
            // Host "*" makes the listener accept requests for any host, so as the proxy it sees
            // every page request; the fallback host gets the variable's page and all others a busy
            // page.
            using (new LoopbackServer(port, ctx =>
                   {
                       var body = Encoding.UTF8.GetBytes(ctx.Request.Url.Host == "www.net.cn" ? fallback : "<p>busy [try later]</p>");
                       ctx.Response.OutputStream.Write(body, 0, body.Length);
                   }, "*"))
            {
                try
                {
                    WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
                    // The address is cut from the fallback page's h2 content, ending before the
                    // comma.
                    Assert.Equal("10.0.0.7", NetBase.GetLocalPublicIp());
                    fallback = "<p>The service is busy, try later</p>";
                    // Once the fallback page also lacks an address, the result is an empty string.
                    Assert.Equal("", NetBase.GetLocalPublicIp());
                }
                finally
                {
                    WebRequest.DefaultWebProxy = proxy;
                }
            }
        }
    }

    /// <summary>
    /// A loopback HttpListener that answers each request with the given handler; with host "*" it
    /// also answers requests for other hosts, as a proxy.
    /// </summary>
    public sealed class LoopbackServer : IDisposable
    {
        /// <summary>
        /// Owns all listening; Dispose closes it, which ends the accept chain.
        /// </summary>
        private readonly HttpListener _listener = new HttpListener();

        public LoopbackServer(int port, Action<HttpListenerContext> handler, string host = "127.0.0.1")
        {
            _listener.Prefixes.Add("http://" + host + ":" + port + "/");
            _listener.Start();
            // No thread waits in GetContext: under Mono, Close does not wake it.
            AsyncCallback next = null;
            // next is declared before assignment so the callback can pass itself to the next
            // BeginGetContext.
            next = result =>
            {
                try
                {
                    var ctx = _listener.EndGetContext(result);
                    // The next accept is armed before the handler runs, so a new request can be
                    // taken while this one is served.
                    _listener.BeginGetContext(next, null);
                    handler(ctx);
                    // Closing the response sends it; the handler only sets status and writes the
                    // body.
                    ctx.Response.Close();
                }
                catch (Exception)
                {
                }
            };
            _listener.BeginGetContext(next, null);
        }

        /// <summary>
        /// Binding port 0 makes the OS choose a free loopback port, which is read back and released
        /// for the caller to bind.
        /// </summary>
        public static int FreePort()
        {
            var l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose() => _listener.Close();
    }
}
