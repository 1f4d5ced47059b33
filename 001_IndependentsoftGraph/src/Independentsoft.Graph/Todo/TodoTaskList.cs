using System;
using System.Collections.Generic;
using Independentsoft.Graph.Calendars;
using Independentsoft.Json.Parser;
using Independentsoft.Json.Writer;

namespace Independentsoft.Graph.Todo
{
    public class TodoTaskList : ICreatable, IUpdatable
    {
        public string Id;
        public string DisplayName;
        public bool IsOwner;
        public bool IsShared;
        public StandardTodoTaskListName StandardListName = StandardTodoTaskListName.UnknownFutureValue;

        public TodoTaskList()
        {
        }

        internal TodoTaskList(JsonObject json)
        {
            Id = json.GetStringValue("id");
            DisplayName = json.GetStringValue("displayName");
            IsOwner = json.GetBooleanValue("isOwner");
            IsShared = json.GetBooleanValue("isShared");

            string standardListName = json.GetStringValue("wellknownListName");

            if (standardListName != null)
            {
                StandardListName = standardListName.ToStandardTaskListName();
            }
        }

        public string ToCreateJson()
        {
            string json = "";

            if (DisplayName != null)
            {
                json += JsonBuilder.PropertyString("displayName", DisplayName);
            }
            if (IsOwner)
            {
                json += JsonBuilder.PropertyString("isOwner", IsOwner);
            }
            if (IsShared)
            {
                json += JsonBuilder.PropertyString("isShared", IsShared);
            }
            if (StandardListName != StandardTodoTaskListName.UnknownFutureValue)
            {
                json += JsonBuilder.PropertyString("wellknownListName", StandardListName.ToStandardTaskListString());
            }

            json = json.TrimEnd(',');
            json = "{" + json + "}";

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

            string json = "";

            if (propertyNames.Contains("displayName") || (propertyNames.Count == 0 && DisplayName != null))
            {
                json += JsonBuilder.RequiredPropertyString("displayName", DisplayName);
            }
            if (propertyNames.Contains("isOwner") || (propertyNames.Count == 0))
            {
                json += JsonBuilder.RequiredPropertyString("isOwner", IsOwner);
            }
            if (propertyNames.Contains("isShared") || (propertyNames.Count == 0))
            {
                json += JsonBuilder.RequiredPropertyString("isShared", IsShared);
            }
            if (propertyNames.Contains("wellknownListName") || (propertyNames.Count == 0 && StandardListName != StandardTodoTaskListName.UnknownFutureValue))
            {
                json += JsonBuilder.RequiredPropertyString("wellknownListName", StandardListName.ToStandardTaskListString());
            }

            json = json.TrimEnd(',');
            json = "{" + json + "}";

            return json;
        }

        public override string ToString()
        {
            return DisplayName;
        }

    }
}
