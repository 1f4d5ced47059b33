/*
 * Turns one JSON activity record for a drive item into an immutable object holding its id, access,
 * action set, actor, location and time stamps. The internal constructor reads "id" as a string and
 * hands each nested object to the matching type's constructor. It skips any key whose object
 * lookup returns null. The action object is parsed by DriveItemActionSet and the times by
 * DriveItemActivityTimeSet, and the public constructor leaves every property null.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Files
{
    public class DriveItemActivity
    {
        public string Id
        {
            get { return id; }
        }

        public AccessAction Access
        {
            get { return access; }
        }

        public DriveItemActionSet Action
        {
            get { return action; }
        }

        public IdentitySet Actor
        {
            get { return actor; }
        }

        public Location Location
        {
            get { return location; }
        }

        public DriveItemActivityTimeSet Times
        {
            get { return times; }
        }

        private readonly string id;
        private readonly AccessAction access;
        private readonly DriveItemActionSet action;
        private readonly IdentitySet actor;
        private readonly Location location;
        private readonly DriveItemActivityTimeSet times;

        public DriveItemActivity()
        {

        }

        /// <summary>
        /// Each nested property stays null when its key is absent, so callers must null-check
        /// Access, Action, Actor, Location and Times before reading their members.
        /// </summary>
        internal DriveItemActivity(JsonObject jsonObject)
        {
            // The id is read directly, with no null check.
            id = jsonObject.GetStringValue("id");

            JsonObject accessJsonObject = jsonObject.GetObjectValue("access");
            if (accessJsonObject != null)
            {
                access = new AccessAction(accessJsonObject);
            }

            JsonObject actionJsonObject = jsonObject.GetObjectValue("action");
            if (actionJsonObject != null)
            {
                action = new DriveItemActionSet(actionJsonObject);
            }

            JsonObject actorJsonObject = jsonObject.GetObjectValue("actor");
            if (actorJsonObject != null)
            {
                actor = new IdentitySet(actorJsonObject);
            }

            JsonObject locationJsonObject = jsonObject.GetObjectValue("location");
            if (locationJsonObject != null)
            {
                location = new Location(locationJsonObject);
            }

            JsonObject timesJsonObject = jsonObject.GetObjectValue("times");
            if (timesJsonObject != null)
            {
                times = new DriveItemActivityTimeSet(timesJsonObject);
            }
        }
    }
}
