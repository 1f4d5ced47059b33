/*
 * Fetches the sharing permissions of drive items over HTTP GET and turns the JSON reply into
 * SharingPermission objects. Each public overload passes a null ResourceId when none is given and
 * forwards to a private core method. The core method checks its arguments, builds the URL from
 * GetResourceUrl plus a fixed segment, sends it through SendRequestAsync and parses the body with
 * JsonParser. A non-success status goes to HandleErrorResponseAsync instead of parsing.
 */
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Sites;
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph;

public partial class GraphClient
{
    public async Task<SharingPermission> GetSharingPermission(string driveId, string itemId)
    {
        // The cast to ResourceId selects the three-argument overload, so the null resource id is
        // passed on unchanged.
        return await GetSharingPermission(driveId, itemId, (ResourceId)null).ConfigureAwait(false);
    }

    public async Task<SharingPermission> GetSharingPermission(
      string driveId,
      string itemId,
      ResourceId resourceId)
    {
        return await GetSharingPermissionCore(driveId, itemId, resourceId).ConfigureAwait(false);
    }

    private async Task<SharingPermission> GetSharingPermissionCore(
      string driveId,
      string itemId,
      ResourceId resourceId)
    {
        // Both ids are checked before any URL is built, so a null id throws ArgumentNullException
        // without sending a request.
        if (driveId == null)
        {
            throw new ArgumentNullException(atj.qum(20254));
        }

        if (itemId == null)
        {
            throw new ArgumentNullException(atj.qum(17543));
        }

        // The URL is the base for driveId, then the segment from atj.qum, then "/" and itemId,
        // which is appended without escaping.
        string requestUrl = GetResourceUrl(resourceId, driveId) + atj.qum(21453) + "/" + itemId;
        // This stays null when the body parses to null, and also on the error path unless
        // HandleErrorResponseAsync throws.
        SharingPermission permission = null;

        using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
        {
            using (HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false))
            {
                if (response.IsSuccessStatusCode)
                {
                    using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        // The parse result is cast to JsonObject, so a body whose top level is not
                        // an object throws InvalidCastException here.
                        JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                        if (jsonObject != null)
                        {
                            permission = new SharingPermission(jsonObject);
                        }
                    }
                }
                else
                {
                    await HandleErrorResponseAsync(response, requestUrl, null).ConfigureAwait(false);
                }
            }
        }

        return permission;
    }

    public async Task<IList<SharingPermission>> GetSharingPermissions(string driveId)
    {
        return await GetSharingPermissions(driveId, (ResourceId)null).ConfigureAwait(false);
    }

    public async Task<IList<SharingPermission>> GetSharingPermissions(
      string driveId,
      ResourceId resourceId)
    {
        return await GetSharingPermissionsCore(driveId, resourceId).ConfigureAwait(false);
    }

    private async Task<IList<SharingPermission>> GetSharingPermissionsCore(
      string driveId,
      ResourceId resourceId)
    {
        if (driveId == null)
        {
            throw new ArgumentNullException(atj.qum(20254));
        }

        // This uses the same base and segment as the single-item call but with no item id.
        string requestUrl = GetResourceUrl(resourceId, driveId) + atj.qum(21453);
        // An empty list, not null, is returned when the body parses to null or the error handler
        // returns without throwing.
        IList<SharingPermission> permissions = new List<SharingPermission>();

        using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
        {
            using (HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false))
            {
                if (response.IsSuccessStatusCode)
                {
                    using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                        if (jsonObject != null)
                        {
                            // Each element of the array under the atj.qum key is cast to
                            // JsonObject and added in order, so a non-object element throws on the
                            // cast.
                            foreach (JsonValue value in jsonObject.GetArrayValues(atj.qum(31983)))
                            {
                                SharingPermission permission = new SharingPermission((JsonObject)value);
                                permissions.Add(permission);
                            }
                        }
                    }
                }
                else
                {
                    await HandleErrorResponseAsync(response, requestUrl, null).ConfigureAwait(false);
                }
            }
        }

        return permissions;
    }

    public async Task<Site> GetSite()
    {
        // The casts select the (string, ResourceId) overload and pass null for both arguments.
        return await GetSite((string)null, (ResourceId)null).ConfigureAwait(false);
    }
}
