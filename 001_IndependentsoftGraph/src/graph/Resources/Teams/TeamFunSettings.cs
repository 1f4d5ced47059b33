using System;
using System.Collections.Generic;

using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class TeamFunSettings : ICreatable, IUpdatable
    {
        internal TeamFunSettings(Independentsoft.Json.Parser.JsonObject jsonObject)
        {
            AllowGiphy = jsonObject.GetBooleanValue("allowGiphy");

            string giphyContentRating = jsonObject.GetStringValue("giphyContentRating");

            if(giphyContentRating != null)
            {
                GiphyContentRating = EnumUtil.ParseGiphyContentRating(giphyContentRating);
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

        public string ToCreateJson()
        {
            string json = "{" + JsonValue.Pair("allowGiphy", AllowGiphy);
            json += JsonValue.Pair("giphyContentRating", EnumUtil.FormatGiphyContentRating(GiphyContentRating));
            json += JsonValue.Pair("allowStickersAndMemes", AllowStickersAndMemes);
            json += JsonValue.Pair("allowCustomMemes", AllowCustomMemes);

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            if (propertyNames.Contains("allowGiphy") || propertyNames.Count == 0)
            { 
                json += JsonValue.UpdatePair("allowGiphy", AllowGiphy);
            }

            if (propertyNames.Contains("giphyContentRating") || propertyNames.Count == 0)
            {
                json += JsonValue.UpdatePair("giphyContentRating", EnumUtil.FormatGiphyContentRating(GiphyContentRating));
            }

            if (propertyNames.Contains("allowStickersAndMemes") || propertyNames.Count == 0)
            {
                json += JsonValue.UpdatePair("allowStickersAndMemes", AllowStickersAndMemes);
            }

            if (propertyNames.Contains("allowCustomMemes") || propertyNames.Count == 0)
            {
                json += JsonValue.UpdatePair("allowCustomMemes", AllowCustomMemes);
            }

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }

        public override string ToString()
        {
            return ToCreateJson();
        }
    }
}
