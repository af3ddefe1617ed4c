/*
 * Describes one resource file by name, Base64 content, path and URL. GetEntityByJson parses it
 * and, rather than throwing, returns an instance with Exception and ExceptionMessage set when the
 * text is blank or not valid JSON.
 */
using System;
using syneTia;
using Newtonsoft.Json;

namespace IxleTia
{
    public class ResourceItem : BaseDataEntity
    {
        public ResourceItem()
        {
            
        }

        public string FileName { get; set; }

        public string Base64String { get; set; }

        public string Path { get; set; }

        public string Url { get; set; }

        public static ResourceItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new ResourceItem { Exception = true, ExceptionMessage = new ArgumentNullException(nameof(json)).Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<ResourceItem>(json);
            }
            catch (Exception ex)
            {
                return new ResourceItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
