// Part of the Graph stand-in: SharePoint sites. Adds what happens to sites outside the client (an admin creates a site
// and grants an app a role on it, a user follows a site, a page author adds web parts in the page editor), the "search"
// keyword of the sites collection, the root site and sites addressed by path, and a PATCH of an item's object property (a list item's fields).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace GraphService
{
    public partial class GraphServiceHandler
    {
        public const string SharePointHost = "contoso.sharepoint.com";

        /// <summary>The SharePoint admin's part: creates a site and returns its id.</summary>
        public string AddSite(string name, string displayName)
        {
            lock (sync)
            {
                string now = DateTime.UtcNow.ToString("s") + "Z";
                JsonObject site = Add("/sites", new JsonObject { ["name"] = name, ["displayName"] = displayName, ["webUrl"] = "https://" + SharePointHost + "/sites/" + name, ["createdDateTime"] = now, ["lastModifiedDateTime"] = now, ["siteCollection"] = new JsonObject { ["hostname"] = SharePointHost } });
                return (string)site["id"];
            }
        }

        /// <summary>A user's part: follows a site in SharePoint.</summary>
        public void FollowSite(string userPrincipalName, string siteId)
        {
            lock (sync)
            {
                JsonObject site = (JsonObject)Get(Key("/sites/" + siteId)).Json.DeepClone();
                items[Key("/users/" + UserIdOf(userPrincipalName) + "/followedSites/" + siteId)] = new Entry { Json = site, Seq = ++clock, Version = clock };
            }
        }

        /// <summary>The site admin's part: grants an application a role (read, write, owner) on a site; returns the permission id.</summary>
        public string GrantSitePermission(string siteId, string applicationName, string role)
        {
            lock (sync)
            {
                Get(Key("/sites/" + siteId));
                JsonObject application = new JsonObject { ["id"] = Guid.NewGuid().ToString(), ["displayName"] = applicationName };
                JsonObject permission = Add("/sites/" + siteId + "/permissions", new JsonObject { ["roles"] = new JsonArray(role), ["grantedToIdentities"] = new JsonArray(new JsonObject { ["application"] = application }) });
                return (string)permission["id"];
            }
        }

        /// <summary>A page author's part: adds a web part (its JSON, with its "@odata.type") to a site page; returns its id.</summary>
        public string AddWebPart(string siteId, string pageId, string webPart)
        {
            lock (sync)
            {
                Get(Key("/sites/" + siteId + "/pages/" + pageId));
                return (string)Add("/sites/" + siteId + "/pages/" + pageId + "/webParts", (JsonObject)JsonNode.Parse(webPart))["id"];
            }
        }

        /// <summary>/sites/root/… (the tenant's root site, made on first use) and /sites/{host}:/sites/{name}[:/…] turned into /sites/{id}/….</summary>
        private string SitePath(string path)
        {
            Match address = Regex.Match(path, @"^/sites/(?:root|([^/:]+):(/[^:]*):?)(/.*)?$", RegexOptions.IgnoreCase);

            if (!address.Success)
            {
                return path;
            }

            string webUrl = "https://" + (address.Groups[1].Success ? address.Groups[1].Value + address.Groups[2].Value.TrimEnd('/') : SharePointHost);
            string id = Children("/sites").Where(s => string.Equals((string)s.Value.Json["webUrl"], webUrl, StringComparison.OrdinalIgnoreCase)).Select(s => Last(s.Key)).FirstOrDefault();

            if (id == null && !string.Equals(webUrl, "https://" + SharePointHost, StringComparison.OrdinalIgnoreCase))
            {
                throw Fail(HttpStatusCode.NotFound, "itemNotFound", "The site '" + webUrl + "' could not be found.");
            }

            if (id == null)
            {
                string now = DateTime.UtcNow.ToString("s") + "Z";
                id = (string)Add("/sites", new JsonObject { ["name"] = "", ["displayName"] = "Communication site", ["webUrl"] = webUrl, ["root"] = new JsonObject(), ["createdDateTime"] = now, ["lastModifiedDateTime"] = now, ["siteCollection"] = new JsonObject { ["hostname"] = SharePointHost } })["id"];
            }

            return "/sites/" + id + address.Groups[3].Value;
        }

        /// <summary>The "search" keyword of a collection (GET /sites?search=…): items whose name, display name or description contain it; none or "*" keeps all.</summary>
        private static bool Searched(JsonObject item, string search)
        {
            if (search == null || search == "*")
            {
                return true;
            }

            return new[] { "name", "displayName", "description" }.Any(name => item[name] is JsonValue v && v.TryGetValue(out string text) && text.Contains(search, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>A PATCH of an object property of an item (…/items/{id}/fields): merges the body into that property.</summary>
        private HttpResponseMessage PatchPart(string key, byte[] body)
        {
            Entry owner = Get(Parent(key));
            JsonObject part = owner.Json.FirstOrDefault(p => string.Equals(p.Key, Last(key), StringComparison.OrdinalIgnoreCase)).Value as JsonObject ?? throw Fail(HttpStatusCode.NotFound, "itemNotFound", "The resource '" + key + "' could not be found.");

            foreach (KeyValuePair<string, JsonNode> property in Body(body).ToList())
            {
                part[property.Key] = property.Value?.DeepClone();
            }

            owner.Version = ++clock;
            return Json(HttpStatusCode.OK, part);
        }
    }
}
