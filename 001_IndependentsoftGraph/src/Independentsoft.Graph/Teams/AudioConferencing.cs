/*
 * Holds audio-conference dial-in details as read-only values filled only by the internal JSON
 * constructor. The public constructor leaves both strings null and both number lists empty.
 */
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class AudioConferencing
    {
        private readonly string dialinUrl;
        private readonly string conferenceId;
        private readonly IList<string> tollFreeNumbers = new List<string>();
        private readonly IList<string> tollNumbers = new List<string>();

        public string DialinUrl => dialinUrl;
        public string ConferenceId => conferenceId;
        public IList<string> TollFreeNumbers => tollFreeNumbers;
        public IList<string> TollNumbers => tollNumbers;
        
        public AudioConferencing()
        {

        }

        /// <summary>
        /// Copies toll-free and toll numbers in JSON array order. The type has no JSON writer, so
        /// these values are only ever read.
        /// </summary>
        internal AudioConferencing(JsonObject json)
        {
            dialinUrl = json.GetStringValue("dialinUrl");
            conferenceId = json.GetStringValue("conferenceId");


            foreach (string item in json.GetStringArrayValues("tollFreeNumbers"))
            {
                TollFreeNumbers.Add(item);
            }

            foreach (string item in json.GetStringArrayValues("tollNumbers"))
            {
                TollNumbers.Add(item);
            }
        }

        public override string ToString()
        {
            return ConferenceId;
        }
    }
}
