/*
 * Represents a To Do task list and converts it to and from Graph JSON, with the well-known list
 * kind carried in StandardListName. The internal constructor reads the response. ToCreateJson
 * writes only values that are set, and ToUpdateJson writes either the set values or exactly the
 * named ones. Each body is built from comma-ended fragments, trimmed and wrapped in braces, so a
 * list with nothing set yields "{}" on create.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Graph.Calendars;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Todo
{
    public class TodoTaskList : ICreatable, IUpdatable
    {
        public string Id;
        public string DisplayName;
        public bool IsOwner;
        public bool IsShared;
        /// <summary>
        /// UnknownFutureValue doubles as the unset marker. It stays when the response has no
        /// wellknownListName, and the writers skip it unless an update names that property.
        /// </summary>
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

            // The JSON name is wellknownListName while the field is StandardListName, so update
            // callers must pass "wellknownListName" to force it.
            string standardListName = json.GetStringValue("wellknownListName");

            if (standardListName != null)
            {
                StandardListName = EnumUtil.ParseStandardTodoTaskListName(standardListName);
            }
        }

        /// <summary>
        /// The two flags are written only when true, so a false IsOwner or IsShared never appears
        /// in a create body.
        /// </summary>
        public string ToCreateJson()
        {
            string json = "";

            if (DisplayName != null)
            {
                json += JsonWriter.CreateStringProperty("displayName", DisplayName);
            }
            if (IsOwner)
            {
                json += JsonWriter.CreateBoolProperty("isOwner", IsOwner);
            }
            if (IsShared)
            {
                json += JsonWriter.CreateBoolProperty("isShared", IsShared);
            }
            if (StandardListName != StandardTodoTaskListName.UnknownFutureValue)
            {
                json += JsonWriter.CreateStringProperty("wellknownListName", EnumUtil.FormatStandardTodoTaskListName(StandardListName));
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
                json += JsonWriter.UpdateStringProperty("displayName", DisplayName);
            }
            // Bools have no unset state, so an update without names always carries both flags. For
            // example, a list with only DisplayName = "Groceries" yields displayName, isOwner
            // false and isShared false.
            if (propertyNames.Contains("isOwner") || (propertyNames.Count == 0))
            {
                json += JsonWriter.UpdateBoolProperty("isOwner", IsOwner);
            }
            if (propertyNames.Contains("isShared") || (propertyNames.Count == 0))
            {
                json += JsonWriter.UpdateBoolProperty("isShared", IsShared);
            }
            if (propertyNames.Contains("wellknownListName") || (propertyNames.Count == 0 && StandardListName != StandardTodoTaskListName.UnknownFutureValue))
            {
                json += JsonWriter.UpdateStringProperty("wellknownListName", EnumUtil.FormatStandardTodoTaskListName(StandardListName));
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
