using System;
using System.Collections.Generic;
using System.IO;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Json.Parser;
using Xunit;

namespace Independentsoft.Graph.Tests
{
    public class ModelTests
    {
        private static JsonValue Parse(string json)
        {
            return new JsonParser(new StringReader(json)).Parse();
        }

        [Fact]
        public void ParsingJson()
        {
            JsonObject root = (JsonObject)Parse(" {\"list\": [1, -2.5e3, true, false, null, \"q\\\"b\\\\s\\/n\\n\\u00e9\"],\n \"empty\": {}, \"n\": 12 } ");
            IList<JsonValue> list = root.GetArrayValues("list");

            Assert.Equal(1, ((JsonNumber)list[0]).ToInteger());
            Assert.Equal(-2500, ((JsonNumber)list[1]).ToDouble());
            Assert.True(((JsonBoolean)list[2]).Value);
            Assert.False(((JsonBoolean)list[3]).Value);
            Assert.IsType<JsonNull>(list[4]);
            Assert.Equal("q\"b\\s/n\né", ((JsonString)list[5]).Value);
            Assert.Empty(root.GetObjectValue("empty").Members);
            Assert.Equal(12, root.GetIntValue("n"));
            Assert.Equal(root.ToString(), Parse(root.ToString()).ToString());
        }

        [Theory]
        [InlineData("{\"a\": }", 1, 7)]
        [InlineData("[1,\n 2", 2, 3)]
        [InlineData("\"open", 1, 6)]
        [InlineData("{\"a\" 1}", 1, 6)]
        [InlineData("[tru]", 1, 2)]
        [InlineData("{} x", 1, 4)]
        [InlineData("\"\\q\"", 1, 3)]
        public void ParsingBadJsonThrowsWithPosition(string json, int line, int column)
        {
            JsonParseException e = Assert.Throws<JsonParseException>(() => Parse(json));

            Assert.Equal(line, e.GetLine());
            Assert.Equal(column, e.GetColumn());
        }

        [Fact]
        public void QueryOptionsString()
        {
            Query query = new Query { Top = 5, EnableCount = true, SkipToken = "a b" };
            query.Select.Add("subject");
            query.Select.Add("from");
            query.OrderBy.Add(new PropertyOrder("receivedDateTime", true));
            query.Filter = new And(new IsEqualTo("isRead", false), new Or(new StartsWith("subject", "Re: x"), new Not(new IsGreaterThan("size", 100))));

            Assert.Equal("?%24top=5&%24count=true&%24skipToken=a%20b&%24select=subject, from&%24orderby=receivedDateTime desc&%24filter=(isRead eq false) AND ((startswith(subject,'Re%3A%20x')) OR (NOT(size gt 100)))", query.ToString());
            Assert.Equal("", new Query().ToString());
            Assert.Equal("%24search=\"subject:a%20b\"", new Search("subject", "a b").ToString());
            Assert.Equal("(isRead eq false)", new And(new List<ICondition> { new IsEqualTo("isRead", false) }).ToString());
            Assert.Equal("(isRead eq false)", new Or(new ICondition[] { new IsEqualTo("isRead", false), null }).ToString());
            DateTime date = new DateTime(2024, 3, 1, 10, 30, 0, DateTimeKind.Utc);
            Assert.Equal("receivedDateTime ge \"2024-03-01T10:30:00Z\"", new IsGreaterThanOrEqualTo("receivedDateTime", date).ToString());
            Assert.Equal("start lt 2024-03-01T10:30:00Z", new IsLessThan("start", date).ToString());
            Assert.Throws<ArgumentException>(() => new Query { Top = 1000 });
        }

        [Fact]
        public void DriveFolderViewReadAndUploadPropertiesWritten()
        {
            Files.DriveItem folder = new Files.DriveItem((JsonObject)Parse("{\"id\":\"01A\",\"name\":\"Photos\",\"folder\":{\"childCount\":2,\"view\":{\"sortBy\":\"name\",\"viewType\":\"thumbnails\",\"sortOrder\":\"ascending\"}}}"));
            Files.DriveItemUploadableProperties properties = new Files.DriveItemUploadableProperties { Name = "talk.mp4", DriveItemSource = new Files.DriveItemSource { ExternalId = "rec-1" }, MediaSource = new Files.DriveItemMediaSource { ContentCategory = Files.MediaSourceContentCategory.Meeting } };
            JsonObject json = (JsonObject)Parse(properties.ToCreateJson());

            Assert.Equal(Files.ViewType.Thumbnails, folder.FolderProperties.View.ViewType);
            Assert.Equal("rec-1", json.GetObjectValue("driveItemSource").GetStringValue("externalId"));
            Assert.NotNull(json.GetObjectValue("mediaSource"));
        }

        [Fact]
        public void MessageReadFromGraphJsonAndWrittenBack()
        {
            JsonObject json = (JsonObject)Parse("{\"id\":\"AAMk1\",\"subject\":\"Budget\",\"importance\":\"high\",\"isRead\":true,\"categories\":[\"Blue\"]," +
                "\"body\":{\"contentType\":\"html\",\"content\":\"<b>hi</b>\"},\"from\":{\"emailAddress\":{\"name\":\"Adele\",\"address\":\"adele@contoso.com\"}}," +
                "\"toRecipients\":[{\"emailAddress\":{\"address\":\"alex@contoso.com\"}},{\"emailAddress\":{\"address\":\"lee@contoso.com\"}}]}");
            Message message = new Message(json);

            Assert.Equal(Importance.High, message.Importance);
            Assert.Equal("adele@contoso.com", message.From.Address);
            Assert.Equal(ContentType.Html, message.Body.ContentType);

            Message copy = new Message((JsonObject)Parse(message.ToCreateJson()));

            Assert.Equal("Budget", copy.Subject);
            Assert.Equal(Importance.High, copy.Importance);
            Assert.True(copy.IsRead);
            Assert.Equal(new[] { "Blue" }, copy.Categories);
            Assert.Equal("<b>hi</b>", copy.Body.Content);
            Assert.Equal("Adele", copy.From.Name);
            Assert.Equal(new[] { "alex@contoso.com", "lee@contoso.com" }, new[] { copy.ToRecipients[0].Address, copy.ToRecipients[1].Address });
        }

        [Fact]
        public void StringTableHoldsEveryEntryAtItsId()
        {
            foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "LrOK.txt")))
            {
                string[] parts = line.Split('\t', 2);
                string text = parts[1].Replace("\\t", "\t").Replace("\\n", "\n").Replace("\\r", "\r");

                if (!parts[1].Contains("\\u") && !parts[1].Contains("\\\\"))
                {
                    Assert.Equal(text, atj.qum(int.Parse(parts[0])));
                }
            }

            Assert.Equal("unknownFutureValue", atj.qum(26975));
        }
    }
}
