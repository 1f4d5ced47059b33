/*
 * Holds the state of a resumable upload as returned in JSON: the URL to send bytes to, when the
 * session expires, and which byte ranges the server still expects. Each of those ranges is parsed
 * into an UploadSessionRange.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public class UploadSession
    {
        public string            UploadUrl;
        public DateTime          ExpirationTime     = DateTime.MinValue;
        /// <summary>
        /// Starts as an empty array, and the JSON constructor keeps it empty when no ranges are
        /// listed, so callers can loop over it without a null check.
        /// </summary>
        public UploadSessionRange[] NextExpectedRanges = new UploadSessionRange[0];
    
        public UploadSession()
        {
            
        }

        internal UploadSession(JsonObject jsonObject)
        {
            UploadUrl = jsonObject.GetStringValue("uploadUrl");
            ExpirationTime = jsonObject.GetDateTimeValue("expirationDateTime");

            IList<string> ranges = jsonObject.GetStringArrayValues("nextExpectedRanges");

            if (ranges.Count > 0)
            {
                NextExpectedRanges = new UploadSessionRange[ranges.Count];

                for (int i = 0; i < ranges.Count; i++)
                {
                    NextExpectedRanges[i] = new UploadSessionRange(ranges[i]);
                }
            }
        }

        public override string ToString()
        {
            return UploadUrl;
        }
    }
}
