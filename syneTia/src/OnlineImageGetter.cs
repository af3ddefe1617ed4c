/*
 * Downloads an image with an HTTP GET and decodes it into a System.Drawing.Image, returning null
 * on any error.
 */
using System;
using System.Drawing;
using System.Net;

namespace syneTia
{
    public class OnlineImageGetter
    {
        public static Image GetImageByUrl(string url)
        {
            HttpWebResponse wResp = null;
            try
            {
                //从URL地址得到一个WEB请求
                var wReq = (HttpWebRequest)WebRequest.Create(url);

                //获得请求的响应
                wReq.Method = "GET";
                // An error status throws here, and the catch turns it into null.
                wResp = (HttpWebResponse)wReq.GetResponse();


                //从响应创建数据流
                var s = wResp.GetResponseStream();

                if (s == null)
                {
                    return null;
                }

                //从数据流创建Image对象
                //与Image.FromStream(WebRequest.Create(url).GetResponse().GetResponseStream())方法效果相同
                var img = Image.FromStream(s);
                // The response is closed only after Image.FromStream has consumed the stream; a
                // decoding error skips this and lands in the catch, which closes it.
                wResp.Close();

                return img;
            }
            catch (Exception)
            {
                wResp?.Close();
                return null;
            }
        }
    }
}
