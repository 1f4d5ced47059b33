/*
 * Holds a team's Giphy, sticker and meme flags plus a content rating enum. The internal
 * constructor reads them from a response object and converts the rating text through
 * EnumConverter. The create and update builders write them back with the matching formatter, so
 * both directions use the same keys.
 */
using System;
using System.Collections.Generic;

using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class TeamFunSettings : ICreatable, IUpdatable
    {
        /// <summary>
        /// A missing giphyContentRating key leaves the Strict default in place instead of calling
        /// the parser with null.
        /// </summary>
        internal TeamFunSettings(Independentsoft.Json.Parser.JsonObject jsonObject)
        {
            AllowGiphy = jsonObject.GetBooleanValue("allowGiphy");

            string giphyContentRating = jsonObject.GetStringValue("giphyContentRating");

            if(giphyContentRating != null)
            {
                GiphyContentRating = EnumConverter.ParseGiphyContentRating(giphyContentRating);
            }

            AllowStickersAndMemes = jsonObject.GetBooleanValue("allowStickersAndMemes");
            AllowCustomMemes = jsonObject.GetBooleanValue("allowCustomMemes");
        }

        public bool AllowGiphy;
        public GiphyContentRating GiphyContentRating = Teams.GiphyContentRating.Strict;
        public bool AllowStickersAndMemes;
        public bool AllowCustomMemes;

        public TeamFunSettings()
        {
        }

        /// <summary>
        /// Writes all four properties, including the rating. A default instance therefore sends
        /// Strict and three false flags.
        /// </summary>
        public string ToCreateJson()
        {
            string json = "{" + JsonWriter.CreateBoolProperty("allowGiphy", AllowGiphy);
            json += JsonWriter.CreateStringProperty("giphyContentRating", EnumConverter.FormatGiphyContentRating(GiphyContentRating));
            json += JsonWriter.CreateBoolProperty("allowStickersAndMemes", AllowStickersAndMemes);
            json += JsonWriter.CreateBoolProperty("allowCustomMemes", AllowCustomMemes);

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Each property is written when it is named, or when the list is null or empty. There are
        /// no null checks because every field is a value type. For example, ["giphyContentRating"]
        /// writes only the formatted rating.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            if (propertyNames.Contains("allowGiphy") || propertyNames.Count == 0)
            { 
                json += JsonWriter.UpdateBoolProperty("allowGiphy", AllowGiphy);
            }

            if (propertyNames.Contains("giphyContentRating") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateStringProperty("giphyContentRating", EnumConverter.FormatGiphyContentRating(GiphyContentRating));
            }

            if (propertyNames.Contains("allowStickersAndMemes") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("allowStickersAndMemes", AllowStickersAndMemes);
            }

            if (propertyNames.Contains("allowCustomMemes") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("allowCustomMemes", AllowCustomMemes);
            }

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }

        /// <summary>
        /// Returns the creation JSON rather than a display name.
        /// </summary>
        public override string ToString()
        {
            return ToCreateJson();
        }
    }
}
