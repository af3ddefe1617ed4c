/*
 * Wraps Newtonsoft.Json so that no call throws. The serializers return an empty string for null
 * input or for any exception. Deserialization returns default(T) and writes the message to
 * standard error. The three serializers differ only in which members they leave out of the output.
 */
using System;
using Newtonsoft.Json;

namespace syneTia
{
    public class MyJsonConverter
    {
        public static string SerializeObjectNullDefaultIgnore(object sender)
        {
            if (sender == null)
            {
                return "";
            }
            try
            {
                // Drops properties that are null and properties equal to their type's default; for
                // example, an int of 0 or a bool of false is omitted.
                var setting = new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    DefaultValueHandling = DefaultValueHandling.Ignore
                };
                return JsonConvert.SerializeObject(sender, setting);
            }
            catch (Exception)
            {
                return "";
            }
        }

        public static string SerializeObjectNullIgnore(object sender)
        {
            if (sender == null)
            {
                return "";
            }
            try
            {
                // Only null-valued properties are dropped, so an int of 0 still appears in the
                // output.
                var setting = new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore
                };
                return JsonConvert.SerializeObject(sender, setting);
            }
            catch (Exception)
            {
                return "";
            }
        }

        public static string SerializeObject(object sender)
        {
            if (sender == null)
            {
                return "";
            }
            try
            {
                return JsonConvert.SerializeObject(sender);
            }
            catch (Exception)
            {
                return "";
            }
        }

        public static T DeserializeObject<T>(string json)
        {
            try
            {
                // A null or malformed string throws inside the library and ends in the catch, so
                // callers cannot tell a failure from JSON that is literally null.
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception ex)
            {
                // The returned task is not awaited.
                Console.Error.WriteLineAsync(ex.Message);
                return default(T);
            }
        }
    }
}
