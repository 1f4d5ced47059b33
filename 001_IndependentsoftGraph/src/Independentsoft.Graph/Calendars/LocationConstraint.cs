/*
 * Reads and writes the location preferences for a meeting-time search. The JSON constructor fills
 * the flags and the list of LocationConstraintItem entries, and ToCreateJson writes them back as
 * one object.
 */
using Independentsoft.Json.Parser;
using System.Collections.Generic;

namespace Independentsoft.Graph.Calendars
{
    public class LocationConstraint : ICreatable
    {
        /// <summary>
        /// Readonly, so the list instance never changes, but callers add items through Locations,
        /// which returns this same list.
        /// </summary>
        private readonly IList<LocationConstraintItem> locations = new List<LocationConstraintItem>();
        public bool IsRequired;
        public bool SuggestLocation;
        public IList<LocationConstraintItem> Locations
        {
            get { return locations; }
        }

        public LocationConstraint()
        {
        }

        internal LocationConstraint(JsonObject jsonObject)
        {
            IsRequired = jsonObject.GetBooleanValue("isRequired");
            foreach (JsonObject jo in jsonObject.GetArrayValues("locations"))
            {
                Locations.Add(new LocationConstraintItem(jo));
            }
            SuggestLocation = jsonObject.GetBooleanValue("suggestLocation");
        }

        public string ToCreateJson()
        {
            string json = "{";
            // Both flags are written even when false, so the output always holds them.
            json += JsonWriter.CreateBoolProperty("isRequired", IsRequired);
            json += JsonWriter.CreateBoolProperty("suggestLocation", SuggestLocation);

            // An empty list leaves the "locations" key out of the output.
            if (Locations.Count > 0)
            {
                json += JsonWriter.CreatableObjectProperty("locations", Locations);
            }

            // Drops a trailing comma left after the last property so the object closes cleanly.
            json = json.TrimEnd(',');
            json += "}";

            return json;
        }
    }
}
