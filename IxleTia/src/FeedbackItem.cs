/*
 * Holds one piece of user feedback (phone, email, platform id, client version and the feedback
 * text) and parses it from JSON. Blank input and Newtonsoft.Json errors do not throw; they come
 * back as an item with Exception set and the message copied in. FeedbackList is a plain list of
 * these items.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using syneTia;

namespace IxleTia
{
    public class FeedbackItem : BaseDataEntity
    {
        public FeedbackItem()
        {
        }

        public FeedbackItem(IDataReader dataReader)
            : base(dataReader)
        {
        }

        public string Tel { get; set; }
        public string Email { get; set; }
        public int PlatformId { get; set; }
        public string ClientVersion { get; set; }
        public string FeedbackContent { get; set; }


        /// <summary>
        /// The literal JSON text null deserialises to null, and that value is returned unchanged,
        /// so a caller can receive null as well as an error-flagged item.
        /// </summary>
        public static FeedbackItem GetEntityByJson(string json)
        {
            // Whitespace-only text counts as blank too. For example, "   " returns an error item
            // and never reaches the parser.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new FeedbackItem()
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message
                };
            }

            FeedbackItem entity;

            try
            {
                entity = JsonConvert.DeserializeObject<FeedbackItem>(json);
            }
            catch (Exception ex)
            {
                // Every exception type is caught here, so a caller checks Exception on the result
                // instead of wrapping the call in try/catch.
                return new FeedbackItem()
                {
                    Exception = true,
                    ExceptionMessage = ex.Message
                };
            }

            return entity;
        }
    }

    public class FeedbackList : List<FeedbackItem>
    {
        public FeedbackList()
        {
        }
    }
}
