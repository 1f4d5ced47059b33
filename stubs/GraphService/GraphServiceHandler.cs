// Stand-in for the Microsoft Graph service and its sign-in (token) endpoint, which cannot be had here.
// It is an HttpClientHandler that answers in-process (no socket, no network): hand it to
// new GraphClient(handler). It keeps its own users, passwords and client secrets, issues random
// tokens, and holds one generic in-memory resource tree keyed by URL path.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace GraphService
{
    public partial class GraphServiceHandler : HttpClientHandler
    {
        public const string Root = "https://graph.microsoft.com/v1.0";

        private class Grant
        {
            public string ClientId;
            public string UserId;
            public string Scope;
            public DateTime Expires;
            public string RedirectUri;
            public bool Approved;
            public string CodeChallenge;
            public string CodeChallengeMethod;
        }

        private class Entry
        {
            public JsonObject Json;
            public long Seq;
            public long Version;
            public byte[] Content;
            public string ContentType;
        }

        private readonly object sync = new object();
        private readonly Dictionary<string, string> passwords = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> clientSecrets;
        private readonly Dictionary<string, Grant> accessTokens = new Dictionary<string, Grant>();
        private readonly Dictionary<string, Grant> refreshTokens = new Dictionary<string, Grant>();
        private readonly Dictionary<string, Grant> codes = new Dictionary<string, Grant>();
        private readonly Dictionary<string, Grant> deviceCodes = new Dictionary<string, Grant>();
        private readonly Dictionary<string, Entry> items = new Dictionary<string, Entry>();
        private readonly List<KeyValuePair<string, long>> removed = new List<KeyValuePair<string, long>>();
        private long clock;

        /// <summary>How long an issued access token stays valid.</summary>
        public TimeSpan TokenLifetime = TimeSpan.FromHours(1);

        /// <summary>How many items a page holds when the request sets no $top (Graph picks its own page size and hands back an @odata.nextLink).</summary>
        public int PageSize = int.MaxValue;

        /// <summary>Users by user principal name with their passwords, and client ids with their secrets.</summary>
        public GraphServiceHandler(IDictionary<string, string> users, IDictionary<string, string> clientSecrets)
        {
            this.clientSecrets = new Dictionary<string, string>(clientSecrets ?? new Dictionary<string, string>());

            foreach (KeyValuePair<string, string> user in users ?? new Dictionary<string, string>())
            {
                passwords[user.Key] = user.Value;
                string name = user.Key.Split('@')[0];
                Add("/users", new JsonObject { ["displayName"] = char.ToUpperInvariant(name[0]) + name.Substring(1), ["userPrincipalName"] = user.Key, ["mail"] = user.Key });
            }
        }

        /// <summary>The user's part of the authorization-code flow: signs in at the authorize URL the client built and returns the code the browser would hand back.</summary>
        public string SignIn(string authorizeUri, string username, string password)
        {
            Dictionary<string, string> query = ParseForm(new Uri(authorizeUri).Query.TrimStart('?'));

            lock (sync)
            {
                string code = NewToken();
                codes[code] = new Grant { ClientId = query.GetValueOrDefault("client_id"), UserId = CheckPassword(username, password), RedirectUri = query.GetValueOrDefault("redirect_uri"), Scope = query.GetValueOrDefault("scope"), CodeChallenge = query.GetValueOrDefault("code_challenge"), CodeChallengeMethod = query.GetValueOrDefault("code_challenge_method") };
                return code;
            }
        }

        /// <summary>The user's part of the device-code flow: enters the user code and signs in.</summary>
        public void ApproveDeviceCode(string userCode, string username, string password)
        {
            lock (sync)
            {
                Grant grant = deviceCodes.Values.First(g => g.RedirectUri == userCode);
                grant.UserId = CheckPassword(username, password);
                grant.Approved = true;
            }
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            byte[] body = request.Content != null ? await request.Content.ReadAsByteArrayAsync(cancellationToken).ConfigureAwait(false) : new byte[0];
            string contentType = request.Content != null && request.Content.Headers.ContentType != null ? request.Content.Headers.ContentType.MediaType : null;

            lock (sync)
            {
                try
                {
                    HttpResponseMessage preAuthorized = null;
                    PreAuthorized(request, body, ref preAuthorized);

                    if (preAuthorized != null)
                    {
                        return preAuthorized;
                    }

                    if (request.RequestUri.Host == "login.microsoftonline.com")
                    {
                        return SignInEndpoint(request, Encoding.UTF8.GetString(body));
                    }

                    if (request.RequestUri.Host == DriveUploadHost)
                    {
                        return Upload(request, body);
                    }

                    if (request.RequestUri.Host == "graph.microsoft.com" && request.RequestUri.AbsolutePath.StartsWith("/v1.0/", StringComparison.Ordinal))
                    {
                        return Graph(request, body, contentType);
                    }

                    return Error(HttpStatusCode.NotFound, "invalidRequest", "Unknown host or version.");
                }
                catch (ServiceError error)
                {
                    return error.Response;
                }
            }
        }

        private class ServiceError : Exception
        {
            public HttpResponseMessage Response;
        }

        private static ServiceError Fail(HttpStatusCode status, string code, string message)
        {
            return new ServiceError { Response = Error(status, code, message) };
        }

        private static HttpResponseMessage Error(HttpStatusCode status, string code, string message)
        {
            return Json(status, new JsonObject { ["error"] = new JsonObject { ["code"] = code, ["message"] = message, ["innerError"] = new JsonObject { ["request-id"] = Guid.NewGuid().ToString(), ["date"] = DateTime.UtcNow.ToString("s") } } });
        }

        private static HttpResponseMessage Json(HttpStatusCode status, JsonNode json)
        {
            return new HttpResponseMessage(status) { Content = new StringContent(json.ToJsonString(), Encoding.UTF8, "application/json") };
        }

        private static string NewToken()
        {
            return Convert.ToBase64String(Guid.NewGuid().ToByteArray().Concat(Guid.NewGuid().ToByteArray()).ToArray()).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private static Dictionary<string, string> ParseForm(string form)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();

            foreach (string pair in form.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = pair.IndexOf('=');
                string name = equals < 0 ? pair : pair.Substring(0, equals);
                values[Uri.UnescapeDataString(name.Replace('+', ' '))] = equals < 0 ? "" : Uri.UnescapeDataString(pair.Substring(equals + 1).Replace('+', ' '));
            }

            return values;
        }

        private string CheckPassword(string username, string password)
        {
            string known;

            if (username == null || !passwords.TryGetValue(username, out known) || known != password)
            {
                throw new UnauthorizedAccessException("Error validating credentials due to invalid username or password.");
            }

            return UserIdOf(username);
        }

        private string UserIdOf(string userPrincipalName)
        {
            return items.Where(i => i.Key.StartsWith("/users/", StringComparison.Ordinal) && i.Key.Count(c => c == '/') == 2 && string.Equals((string)i.Value.Json["userPrincipalName"], userPrincipalName, StringComparison.OrdinalIgnoreCase)).Select(i => (string)i.Value.Json["id"]).FirstOrDefault();
        }

        // PKCE (RFC 7636): the challenge the authorize request carried, made from the verifier the token request sends.
        private static string CodeChallengeOf(string codeVerifier, string method)
        {
            if (codeVerifier == null || method != "S256")
            {
                return codeVerifier;
            }

            return Convert.ToBase64String(System.Security.Cryptography.SHA256.HashData(Encoding.ASCII.GetBytes(codeVerifier))).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private static HttpResponseMessage OAuthError(HttpStatusCode status, string error, string description)
        {
            return Json(status, new JsonObject { ["error"] = error, ["error_description"] = description, ["error_codes"] = new JsonArray(), ["timestamp"] = DateTime.UtcNow.ToString("s"), ["trace_id"] = Guid.NewGuid().ToString(), ["correlation_id"] = Guid.NewGuid().ToString() });
        }

        private HttpResponseMessage SignInEndpoint(HttpRequestMessage request, string body)
        {
            Dictionary<string, string> form = ParseForm(body);
            string clientId = form.GetValueOrDefault("client_id");
            string scope = form.GetValueOrDefault("scope") ?? "";

            if (request.Method != HttpMethod.Post || string.IsNullOrEmpty(clientId))
            {
                return OAuthError(HttpStatusCode.BadRequest, "invalid_request", "The request body must contain the 'client_id' parameter.");
            }

            if (request.RequestUri.AbsolutePath.EndsWith("/oauth2/v2.0/devicecode", StringComparison.Ordinal))
            {
                string userCode = NewToken().Substring(0, 8).ToUpperInvariant();
                string deviceCode = NewToken();
                deviceCodes[deviceCode] = new Grant { ClientId = clientId, Scope = scope, RedirectUri = userCode };
                return Json(HttpStatusCode.OK, new JsonObject { ["device_code"] = deviceCode, ["user_code"] = userCode, ["verification_uri"] = "https://microsoft.com/devicelogin", ["expires_in"] = 900, ["interval"] = 5, ["message"] = "To sign in, use a web browser to open the page https://microsoft.com/devicelogin and enter the code " + userCode + " to authenticate." });
            }

            if (!request.RequestUri.AbsolutePath.EndsWith("/oauth2/v2.0/token", StringComparison.Ordinal))
            {
                return OAuthError(HttpStatusCode.NotFound, "invalid_request", "Unknown endpoint.");
            }

            Grant grant;
            string grantType = form.GetValueOrDefault("grant_type");

            try
            {
                switch (grantType)
                {
                    case "password":
                        grant = new Grant { ClientId = clientId, Scope = scope, UserId = CheckPassword(form.GetValueOrDefault("username"), form.GetValueOrDefault("password")) };
                        break;
                    case "client_credentials":
                        string secret;

                        if (!clientSecrets.TryGetValue(clientId, out secret) || secret != form.GetValueOrDefault("client_secret"))
                        {
                            return OAuthError(HttpStatusCode.Unauthorized, "invalid_client", "Invalid client secret provided.");
                        }

                        grant = new Grant { ClientId = clientId, Scope = scope };
                        break;
                    case "authorization_code":
                        if (!codes.Remove(form.GetValueOrDefault("code") ?? "", out grant) || grant.ClientId != clientId || grant.RedirectUri != form.GetValueOrDefault("redirect_uri"))
                        {
                            return OAuthError(HttpStatusCode.BadRequest, "invalid_grant", "The provided authorization code is invalid or expired.");
                        }

                        if (grant.CodeChallenge != null && grant.CodeChallenge != CodeChallengeOf(form.GetValueOrDefault("code_verifier"), grant.CodeChallengeMethod))
                        {
                            return OAuthError(HttpStatusCode.BadRequest, "invalid_grant", "The code_verifier does not match the code_challenge supplied in the authorization request for PKCE.");
                        }

                        break;
                    case "urn:ietf:params:oauth:grant-type:device_code":
                        if (!deviceCodes.TryGetValue(form.GetValueOrDefault("device_code") ?? "", out grant) || grant.ClientId != clientId)
                        {
                            return OAuthError(HttpStatusCode.BadRequest, "invalid_grant", "The device code is invalid.");
                        }

                        if (!grant.Approved)
                        {
                            return OAuthError(HttpStatusCode.BadRequest, "authorization_pending", "The user has not yet finished authorizing.");
                        }

                        deviceCodes.Remove(form["device_code"]);
                        break;
                    case "refresh_token":
                        if (!refreshTokens.Remove(form.GetValueOrDefault("refresh_token") ?? "", out grant) || grant.ClientId != clientId)
                        {
                            return OAuthError(HttpStatusCode.BadRequest, "invalid_grant", "The refresh token is invalid or expired.");
                        }

                        break;
                    default:
                        return OAuthError(HttpStatusCode.BadRequest, "unsupported_grant_type", "The grant type '" + grantType + "' is not supported.");
                }
            }
            catch (UnauthorizedAccessException e)
            {
                return OAuthError(HttpStatusCode.BadRequest, "invalid_grant", e.Message);
            }

            string accessToken = NewToken();
            accessTokens[accessToken] = new Grant { ClientId = grant.ClientId, UserId = grant.UserId, Scope = grant.Scope, Expires = DateTime.UtcNow + TokenLifetime };
            JsonObject token = new JsonObject { ["token_type"] = "Bearer", ["scope"] = grant.Scope, ["expires_in"] = (int)TokenLifetime.TotalSeconds, ["access_token"] = accessToken };

            if (grant.UserId != null)
            {
                string refreshToken = NewToken();
                refreshTokens[refreshToken] = grant;
                token["refresh_token"] = refreshToken;
            }

            return Json(HttpStatusCode.OK, token);
        }

        private HttpResponseMessage Graph(HttpRequestMessage request, byte[] body, string contentType)
        {
            Grant grant;

            if (request.Headers.Authorization == null || request.Headers.Authorization.Scheme != "Bearer" || !accessTokens.TryGetValue(request.Headers.Authorization.Parameter ?? "", out grant) || grant.Expires < DateTime.UtcNow)
            {
                return Error(HttpStatusCode.Unauthorized, "InvalidAuthenticationToken", "Access token validation failure. Invalid audience or expired token.");
            }

            string path = Uri.UnescapeDataString(request.RequestUri.AbsolutePath.Substring("/v1.0".Length)).TrimEnd('/');
            string[] segments = path.Split('/');

            if (segments[1] == "me")
            {
                if (grant.UserId == null)
                {
                    throw Fail(HttpStatusCode.BadRequest, "BadRequest", "/me request is only valid with delegated authentication flow.");
                }

                path = "/users/" + grant.UserId + path.Substring(3);
            }
            else if (segments[1] == "users" && segments.Length > 2 && segments[2].Contains('@'))
            {
                path = "/users/" + (UserIdOf(segments[2]) ?? segments[2]) + path.Substring(7 + segments[2].Length);
            }

            path = MailboxPath(path);
            path = ChatPath(SitePath(ContactsPath(CalendarPath(path))));
            Dictionary<string, string> query = ParseForm(request.RequestUri.Query.TrimStart('?'));
            string key = Key(path);
            return Drive(request, ref key, query, body, contentType, grant) ?? Dispatch(request.Method.Method, Key(Workbook(request, key, query)), query, body, contentType, grant);
        }

        /// <summary>The resource-tree key of a path: lower case, no trailing slash.</summary>
        private static string Key(string path)
        {
            return path.TrimEnd('/').ToLowerInvariant();
        }

        private static string Parent(string key)
        {
            return key.Substring(0, Math.Max(0, key.LastIndexOf('/')));
        }

        private static string Last(string key)
        {
            return key.Substring(key.LastIndexOf('/') + 1);
        }

        private static JsonObject Body(byte[] body)
        {
            return body.Length == 0 ? new JsonObject() : JsonNode.Parse(body) as JsonObject ?? throw Fail(HttpStatusCode.BadRequest, "BadRequest", "The body must be a JSON object.");
        }

        /// <summary>Adds an item under a collection with a new id and returns it.</summary>
        private JsonObject Add(string collection, JsonObject item)
        {
            string id = Guid.NewGuid().ToString("N");
            item["id"] = id;
            items[Key(collection) + "/" + id] = new Entry { Json = item, Seq = ++clock, Version = clock };
            return item;
        }

        private Entry Find(string key)
        {
            Entry entry;
            return items.TryGetValue(key, out entry) ? entry : null;
        }

        private Entry Get(string key)
        {
            return Find(key) ?? throw Fail(HttpStatusCode.NotFound, "itemNotFound", "The resource '" + key + "' could not be found.");
        }

        private IEnumerable<KeyValuePair<string, Entry>> Children(string collection)
        {
            return items.Where(i => Parent(i.Key) == collection).OrderBy(i => i.Value.Seq);
        }

        private void Remove(string key)
        {
            foreach (string k in items.Keys.Where(k => k == key || k.StartsWith(key + "/", StringComparison.Ordinal)).ToList())
            {
                items.Remove(k);
                removed.Add(new KeyValuePair<string, long>(k, ++clock));
            }
        }

        /// <summary>Called before an item is deleted (with its subtree); an area's partial file may keep what the service keeps.</summary>
        partial void Deleting(string key, Entry entry);

        private static bool LooksLikeId(string segment)
        {
            return segment.Length == 32 && segment.All(Uri.IsHexDigit);
        }

        // Hooks an area's partial file may fill in: a request to a pre-authorized URL the service handed out (no token),
        // and a Graph request whose key names an item stored elsewhere in the tree or that the generic tree cannot answer.
        partial void PreAuthorized(HttpRequestMessage request, byte[] body, ref HttpResponseMessage answer);

        partial void Route(string method, ref string key, Dictionary<string, string> query, byte[] body, ref HttpResponseMessage answer);

        // A POST to an action segment (send, move, copy, …) is answered by the method named "On" + the segment, in any
        // case, taking (key of the item or collection the action is on, query, body, caller's grant). Each area's
        // actions live in their own partial file. A PUT of such a segment (PUT /groups/{id}/team) reaches "OnPut" + the segment.
        // A GET of a segment that is no stored item (getAllMessages, memberOf, …) is
        // answered the same way by the method named "OnGet" + the segment; "$ref" reaches "OnRef", and DELETE of …/{id}/$ref
        // removes the reference.
        private HttpResponseMessage Dispatch(string method, string key, Dictionary<string, string> query, byte[] body, string contentType, Grant grant)
        {
            HttpResponseMessage routed = null;
            Route(method, ref key, query, body, ref routed);

            if (routed != null)
            {
                return routed;
            }

            Entry entry = Find(key);

            if (method == "GET" && entry == null && Last(key) == "content" && Find(Parent(key)) != null)
            {
                Entry owner = Get(Parent(key));
                HttpResponseMessage content = new HttpResponseMessage(HttpStatusCode.OK) { Content = new ByteArrayContent(owner.Content ?? new byte[0]) };
                content.Content.Headers.TryAddWithoutValidation("Content-Type", owner.ContentType ?? "application/octet-stream");
                return content;
            }

            if (method == "PUT" && Last(key) == "content")
            {
                Entry owner = Get(Parent(key));
                owner.Content = body;
                owner.ContentType = contentType;
                owner.Version = ++clock;
                return Json(HttpStatusCode.OK, owner.Json);
            }

            if (method == "PATCH" && entry == null && Find(Parent(key)) != null)
            {
                return PatchPart(key, body);
            }

            // A GET of a function (calendarView, instances, reminderView(…), …) that the tree does not hold is answered by the
            // method named "Get" + the last two segments' names, or else "Get" + the last one's, taking (key, query, grant);
            // a type cast's "microsoft.graph." is left out of the name (…/memberOf/microsoft.graph.group reaches GetMemberOfGroup).
            foreach (string name in new[] { Last(Parent(key)) + Last(key), Last(key) })
            {
                System.Reflection.MethodInfo function = method == "GET" && entry == null ? GetType().GetMethod("Get" + name.Split('(')[0].Replace("microsoft.graph.", ""), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase) : null;

                if (function != null && function.GetParameters().Length == 3)
                {
                    try
                    {
                        return (HttpResponseMessage)function.Invoke(this, new object[] { key, query, grant });
                    }
                    catch (System.Reflection.TargetInvocationException e) when (e.InnerException is ServiceError)
                    {
                        throw e.InnerException;
                    }
                }
            }

            if (method == "GET" && entry == null && Last(key) == "delta")
            {
                return Delta(Parent(key), query);
            }

            System.Reflection.MethodInfo action = GetType().GetMethod((method == "GET" ? "OnGet" : method == "PUT" ? "OnPut" : "On") + Last(key).TrimStart('$'), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);

            if ((method == "POST" || method == "PUT" || method == "GET") && entry == null && action != null)
            {
                try
                {
                    return (HttpResponseMessage)action.Invoke(this, new object[] { Parent(key), query, body, grant });
                }
                catch (System.Reflection.TargetInvocationException e) when (e.InnerException is ServiceError)
                {
                    throw e.InnerException;
                }
            }

            switch (method)
            {
                case "GET":
                    if (entry != null)
                    {
                        return Json(HttpStatusCode.OK, entry.Json);
                    }

                    if (LooksLikeId(Last(key)))
                    {
                        Get(key);
                    }

                    return Page(key, Children(key).Select(i => i.Value.Json), query);
                case "POST":
                    return Json(HttpStatusCode.Created, Add(key, Body(body)));
                case "PATCH":
                    entry = Get(key);

                    foreach (KeyValuePair<string, JsonNode> property in Body(body).ToList())
                    {
                        entry.Json[property.Key] = property.Value?.DeepClone();
                    }

                    entry.Version = ++clock;
                    return Json(HttpStatusCode.OK, entry.Json);
                case "DELETE":
                    key = Last(key) == "$ref" ? Parent(key) : key;
                    Deleting(key, Get(key));
                    Remove(key);

                    if (Parent(key) == "/groups")
                    {
                        Remove("/teams/" + Last(key));
                    }

                    return new HttpResponseMessage(HttpStatusCode.NoContent);
                default:
                    return Error(HttpStatusCode.MethodNotAllowed, "methodNotAllowed", method + " is not allowed here.");
            }
        }

        /// <summary>One page of a collection: $top (else PageSize) items from $skiptoken (or $skip) on, with a next link keeping the other query options while more remain.</summary>
        private HttpResponseMessage Page(string key, IEnumerable<JsonObject> values, Dictionary<string, string> query)
        {
            List<JsonObject> all = values.Where(v => Matches(v, query.GetValueOrDefault("$filter")) && Searched(v, query.GetValueOrDefault("search"))).ToList();
            int skip = int.Parse(query.FirstOrDefault(q => string.Equals(q.Key, "$skiptoken", StringComparison.OrdinalIgnoreCase)).Value ?? query.GetValueOrDefault("$skip") ?? "0");
            int top = int.Parse(query.GetValueOrDefault("$top") ?? PageSize.ToString());
            JsonObject page = new JsonObject { ["value"] = new JsonArray(all.Skip(skip).Take(top).Select(v => v.DeepClone()).ToArray()) };

            if (top < all.Count - skip)
            {
                page["@odata.nextLink"] = Root + key + "?" + string.Join("&", query.Where(q => !q.Key.StartsWith("$skip", StringComparison.OrdinalIgnoreCase)).Select(q => q.Key + "=" + Uri.EscapeDataString(q.Value))) + "&$skiptoken=" + (skip + top);
            }

            return Json(HttpStatusCode.OK, page);
        }

        /// <summary>A $filter of "name eq value" (a quoted text, number, true or false) and "startswith(name,'text')" terms joined by "and".</summary>
        private static bool Matches(JsonObject item, string filter)
        {
            foreach (string term in (filter ?? "").Split(" and ", StringSplitOptions.RemoveEmptyEntries))
            {
                string t = term.Trim().Trim('(', ')');
                bool prefix = t.StartsWith("startswith", StringComparison.OrdinalIgnoreCase);
                string[] parts = prefix ? t.Substring(t.IndexOf('(') + 1).Split(',', 2) : t.Split(" eq ", 2);
                string name = parts[0].Trim();
                string value = parts[1].Trim().Trim('\'', '"');
                string actual = item[name] == null ? "null" : item[name] is JsonValue v && v.TryGetValue(out string text) ? text : item[name].ToJsonString();

                if (prefix ? !actual.StartsWith(value, StringComparison.OrdinalIgnoreCase) : !string.Equals(actual, value, StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>Changes to a collection since a delta token (all items when there is none), and a new delta link.</summary>
        private HttpResponseMessage Delta(string collection, Dictionary<string, string> query)
        {
            long since = long.Parse(query.GetValueOrDefault("$deltatoken") ?? "0");
            JsonArray values = new JsonArray(Children(collection).Where(i => i.Value.Version > since).Select(i => i.Value.Json.DeepClone()).ToArray());

            foreach (KeyValuePair<string, long> gone in removed.Where(r => r.Value > since && Parent(r.Key) == collection))
            {
                values.Add(new JsonObject { ["id"] = Last(gone.Key), ["@removed"] = new JsonObject { ["reason"] = "deleted" } });
            }

            return Json(HttpStatusCode.OK, new JsonObject { ["value"] = values, ["@odata.deltaLink"] = Root + collection + "/delta?$deltatoken=" + clock });
        }
    }
}
