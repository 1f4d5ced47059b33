/*
 * Models a drive item's media source as one content category, read from a JSON object and written
 * back as JSON for create requests; MediaSourceContentCategory.None marks the category as unset on
 * both paths.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Files
{
    public class DriveItemMediaSource : ICreatable
    {
        public MediaSourceContentCategory ContentCategory = MediaSourceContentCategory.None;

        public DriveItemMediaSource()
        {

        }

        internal DriveItemMediaSource(JsonObject jsonObject)
        {
            string contentCategoryString = jsonObject.GetStringValue("contentCategory");
            if (contentCategoryString != null)
            {
                // Only a present contentCategory string is parsed, so a missing key leaves
                // ContentCategory at None.
                ContentCategory = EnumUtil.ParseMediaSourceContentCategory(contentCategoryString);
            }
        }

        public string ToCreateJson()
        {
            string value = "{";

            switch (ContentCategory)
            {
                case MediaSourceContentCategory.None:
                    break;
                default:
                    value += JsonWriter.CreateStringProperty("contentCategory", EnumUtil.FormatMediaSourceContentCategory(ContentCategory));
                    break;
            }

            // Removes trailing commas before closing; a None category writes nothing, giving {}.
            value = value.TrimEnd(',');
            value += "}";

            return value;
        }
    }
}
