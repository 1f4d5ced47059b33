/*
 * Builds Microsoft Graph REST URLs for mail operations (listing, fetching, deleting, raw MIME
 * download, and conversion to an Independentsoft.Msg message) and sends them through GetResponse
 * or Delete. Every public overload funnels into one private worker per operation, passing a null
 * folder or user id when none is given. The workers resolve the mailbox segment the same way: an
 * explicit user id wins, otherwise application access targets users/ApplicationAccessEmail, and
 * delegated access targets me. Responses are parsed as dynamic Newtonsoft JSON, and listings
 * follow @odata.nextLink pages by recursing with the caller's Query.
 */
using Independentsoft.Msg;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
using Message = Independentsoft.Graph.Mails.Message;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Lists messages with an empty Query and no folder, so the URL ends at the mailbox's
        /// /messages collection.
        /// </summary>
        public async Task<IList<Message>> GetMessages()
        {
            return await GetMessages(new Query());
        }

        /// <summary>
        /// The standard folder is turned into its string form by the worker overload below, which
        /// then uses it as a folder id.
        /// </summary>
        public async Task<IList<Message>> GetMessages(StandardMailboxFolder standardMailboxFolder)
        {
            return await GetMessages(standardMailboxFolder, new Query());
        }

        public async Task<IList<Message>> GetMessages(string folderId)
        {
            return await GetMessages(folderId, new Query());
        }

        /// <summary>
        /// A null folder id makes the worker skip the /mailfolders segment, so messages are listed
        /// from the mailbox as a whole.
        /// </summary>
        public async Task<IList<Message>> GetMessages(Query query)
        {
            return await GetMessages(null, query); 
        }

        public async Task<IList<Message>> GetMessages(StandardMailboxFolder standardMailboxFolder, Query query)
        {
            return await GetMessages(standardMailboxFolder.ToStringValue(), query);
        }

        /// <summary>
        /// Builds the list URL, fetches one page, wraps each item of the JSON value array in a
        /// Graph Message, and appends further pages by recursion; the returned list holds all pages
        /// in server order.
        /// </summary>
        public async Task<IList<Message>> GetMessages(string folderId, Query query)
        {
            List<Message> messages = new List<Message>();

            // The mailbox segment that follows is chosen by access mode; no user id can be passed
            // to this method.
            string url = authenticationContext.ResourceUrl + endpointVersion + "/";

            if (authenticationContext.ApplicationAccess)
            {
                url += "users" + "/";
                
                // Application access has no signed-in user, so a blank mailbox address cannot form
                // a URL and is rejected before any request is sent.
                if(string.IsNullOrWhiteSpace(authenticationContext.ApplicationAccessEmail))
                {
                    throw new ArgumentNullException(nameof(authenticationContext.ApplicationAccessEmail));
                }

                url += authenticationContext.ApplicationAccessEmail;
            }
            else
            {
                url += "me";
            }

            // Null or empty folder ids leave the URL at the mailbox level, so both mean "no
            // folder".
            if (!string.IsNullOrEmpty(folderId))
            {
                url += "/mailfolders/" + folderId;
            }

            url += "/messages";

            // A null query or one whose text is empty adds no query string, leaving the URL
            // without a question mark at this point.
            if (query != null)
            {
                string queryText = query.ToString();

                if (!string.IsNullOrEmpty(queryText))
                {
                    url += "?" + queryText;
                }
            }

            // The expansion is added with the correct separator: with query text Q the URL ends
            // "/messages?Q&$expand=singleValueExtendedProperties", and without it
            // "/messages?$expand=singleValueExtendedProperties".
            url += (url.Contains("?") ? "&" : "?") + "$expand=singleValueExtendedProperties";

            string jsonString = await GetResponse(url);

            // The response is parsed into a dynamic JSON tree; a null result skips both item
            // collection and paging, and the method returns an empty list.
            dynamic? data = JsonConvert.DeserializeObject(jsonString);

            if (data != null)
            {
                foreach (dynamic message in data.value)
                {
                    // Each element is serialized back to JSON text because the Message constructor
                    // takes a string.
                    messages.Add(new Message(message.ToString()));
                }

                // Paging runs only when the query's uri has a non-empty LeftPart and the response
                // carries @odata.nextLink.
                if (query != null && !String.IsNullOrEmpty(query.uri.LeftPart) && data != null && data["@odata.nextLink"] != null)
                {
                    // The caller's Query object is changed here: its uri is pointed at the
                    // next-page link, and the recursive call reuses the same folder id and this
                    // modified query, so the caller sees the last link after the call.
                    query.uri.AbsoluteURI = data["@odata.nextLink"].Value;
                    messages.AddRange(await GetMessages(folderId, query));
                }
            }
         
            return messages;
        }

        /// <summary>
        /// Each GetMessage overload forwards to GetMessageInternal; a UserId is converted with
        /// ToString, and a missing query becomes an empty Query.
        /// </summary>
        public async Task<Message> GetMessage(string messageId)
        {
            return await GetMessageInternal(null, messageId, new Query());
        }

        public async Task<Message> GetMessage(string messageId, Query query)
        {
            return await GetMessageInternal(null, messageId, query);
        }

        public async Task<Message> GetMessage(string messageId, string userId)
        {
            return await GetMessageInternal(userId, messageId, new Query());
        }

        public async Task<Message> GetMessage(string messageId, string userId, Query query)
        {
            return await GetMessageInternal(userId, messageId, query);
        }

        public async Task<Message> GetMessage(string messageId, UserId userId)
        {
            return await GetMessageInternal(userId.ToString(), messageId, new Query());
        }

        public async Task<Message> GetMessage(string messageId, UserId userId, Query query)
        {
            return await GetMessageInternal(userId.ToString(), messageId, query);
        }

        /// <summary>
        /// Fetches one message by id and wraps the whole JSON response in a Graph Message, or
        /// returns null when the response parses to null.
        /// </summary>
        private async Task<Message> GetMessageInternal(string? userId, string messageId, Query query)
        {
            string url;

            // A non-blank user id targets that user's mailbox directly and bypasses both the
            // access-mode check and the ApplicationAccessEmail requirement.
            if (!string.IsNullOrWhiteSpace(userId))
            {
                url = authenticationContext.ResourceUrl + endpointVersion + "/users/" + userId + "/messages/" + messageId;
            }
            else
            {
                if (authenticationContext.ApplicationAccess)
                {
                    url = authenticationContext.ResourceUrl + endpointVersion + "/users/";

                    // Without a user id, application access needs a mailbox address; blank or
                    // whitespace throws ArgumentNullException.
                    if (string.IsNullOrWhiteSpace(authenticationContext.ApplicationAccessEmail))
                    {
                        throw new ArgumentNullException(nameof(authenticationContext.ApplicationAccessEmail));
                    }

                    url += authenticationContext.ApplicationAccessEmail;
                }
                else
                {
                    url = authenticationContext.ResourceUrl + endpointVersion + "/me";
                }

                url += "/messages/" + messageId;
            }

            if (query != null)
            {
                string queryText = query.ToString();

                if (!string.IsNullOrEmpty(queryText))
                {
                    url += "?" + queryText;
                }
            }

            // The same separator rule as the listing applies, so single-value extended properties
            // are always requested.
            url += (url.Contains("?") ? "&" : "?") + "$expand=singleValueExtendedProperties";

            string jsonString = await GetResponse(url);

            dynamic? data = JsonConvert.DeserializeObject(jsonString);

            Message message = null;
            
            if(data != null)
            {
                // The entire response object, not a value array, is serialized back to text for
                // the Message constructor.
                message = new Message(data.ToString());
            }

            return message;
        }

        /// <summary>
        /// Each DeleteMessage overload forwards to DeleteMessageInternal, which takes the message
        /// id first and the user id second, unlike the other workers in this class.
        /// </summary>
        public async Task DeleteMessage(string messageId)
        {
            await DeleteMessageInternal(messageId, null);
        }

        public async Task DeleteMessage(string messageId, string userId)
        {
            await DeleteMessageInternal(messageId, userId);
        }

        public async Task DeleteMessage(string messageId, UserId userId)
        {
            await DeleteMessageInternal(messageId, userId.ToString());
        }

        /// <summary>
        /// Builds the per-message URL with the same mailbox rules as GetMessageInternal but adds no
        /// query string, then hands it to Delete; nothing is returned.
        /// </summary>
        private async  Task DeleteMessageInternal(string messageId, string? userId)
        {
            string url;

            if (!string.IsNullOrWhiteSpace(userId))
            {
                url = authenticationContext.ResourceUrl + endpointVersion + "/users/" + userId + "/messages/" + messageId;
            }
            else
            {
                if(authenticationContext.ApplicationAccess)
                {
                    url = authenticationContext.ResourceUrl + endpointVersion + "/users/";

                    if (string.IsNullOrWhiteSpace(authenticationContext.ApplicationAccessEmail))
                    {
                        throw new ArgumentNullException(nameof(authenticationContext.ApplicationAccessEmail));
                    }

                    url += authenticationContext.ApplicationAccessEmail;
                }
                else
                {
                    url = authenticationContext.ResourceUrl + endpointVersion + "/me";
                }

                url += "/messages/" + messageId;
            }

            await Delete(url);
        }

        /// <summary>
        /// Each GetMessageMimeContent overload forwards to GetMessageMimeContentInternal with the
        /// user id first.
        /// </summary>
        public async Task<string> GetMessageMimeContent(string messageId)
        {
            return await GetMessageMimeContentInternal(null, messageId);
        }

        public async Task<string> GetMessageMimeContent(string messageId, string userId)
        {
            return await GetMessageMimeContentInternal(userId, messageId);
        }

        public async Task<string> GetMessageMimeContent(string messageId, UserId userId)
        {
            return await GetMessageMimeContentInternal(userId.ToString(), messageId);
        }

        /// <summary>
        /// Requests the message's $value resource and returns the response text unchanged, without
        /// parsing it as JSON.
        /// </summary>
        private async Task<string> GetMessageMimeContentInternal(string? userId, string messageId)
        {
            string url;

            if (!string.IsNullOrWhiteSpace(userId))
            {
                url = authenticationContext.ResourceUrl + endpointVersion + "/users/" + userId + "/messages/" + messageId + "/$value";
            }
            else
            {
                if(authenticationContext.ApplicationAccess)
                {
                    url = authenticationContext.ResourceUrl + endpointVersion + "/users/";

                    if (string.IsNullOrWhiteSpace(authenticationContext.ApplicationAccessEmail))
                    {
                        throw new ArgumentNullException(nameof(authenticationContext.ApplicationAccessEmail));
                    }

                    url += authenticationContext.ApplicationAccessEmail;
                }
                else
                {
                    url = authenticationContext.ResourceUrl + endpointVersion + "/me";
                }

                // The $value suffix follows the message id in both mailbox branches, so both
                // branches hit the same resource.
                url += "/messages/" + messageId + "/$value";
            }

            string content = await GetResponse(url);
            return content;
        }

        /// <summary>
        /// Overloads without extended property ids pass null, which adds no filtered expansions to
        /// the request.
        /// </summary>
        public async Task<Independentsoft.Msg.Message> GetMessageFile(string messageId)
        {
            return await GetMessageFileInternal(null, messageId, null);
        }

        public async Task<Independentsoft.Msg.Message> GetMessageFile(string messageId, string userId)
        {
            return await GetMessageFileInternal(userId, messageId, null);
        }

        public async Task<Independentsoft.Msg.Message> GetMessageFile(string messageId, string userId, IList<ExtendedPropertyId> extendedProperties)
        {
            return await GetMessageFileInternal(userId, messageId, extendedProperties);
        }

        public async Task<Independentsoft.Msg.Message> GetMessageFile(string messageId, UserId userId)
        {
            return await GetMessageFileInternal(userId.ToString(), messageId, null);
        }

        public async Task<Independentsoft.Msg.Message> GetMessageFile(string messageId, UserId userId, IList<ExtendedPropertyId> extendedProperties)
        {
            return await GetMessageFileInternal(userId.ToString(), messageId, extendedProperties);
        }

        /// <summary>
        /// Fetches one message with a fixed $select list, copies its fields into an
        /// Independentsoft.Msg message, and returns null when the response parses to null.
        /// </summary>
        private async Task<Independentsoft.Msg.Message> GetMessageFileInternal(string? userId, string messageId, IList<ExtendedPropertyId>? extendedProperties)
        {
            // Assigned only inside the data != null branch, which returns it directly.
            Independentsoft.Msg.Message message;

            string url;

            if (!string.IsNullOrWhiteSpace(userId))
            {
                url = authenticationContext.ResourceUrl + endpointVersion + "/users/" + userId + "/messages/" + messageId;
            }
            else
            {
                if(authenticationContext.ApplicationAccess)
                {
                    url = authenticationContext.ResourceUrl + endpointVersion + "/users/";

                    if(string.IsNullOrWhiteSpace(authenticationContext.ApplicationAccessEmail))
                    {
                        throw new ArgumentNullException(nameof(authenticationContext.ApplicationAccessEmail));
                    }

                    url += authenticationContext.ApplicationAccessEmail;
                }
                else
                {
                    url = authenticationContext.ResourceUrl + endpointVersion + "/me";
                }

                url += "/messages/" + messageId;
            }

            // Defaults of empty strings mean any field missing from the response is written to the
            // Msg message as empty text rather than null.
            string kind = String.Empty;
            string to = String.Empty;
            string from = String.Empty;
            string subject = String.Empty;
            string body = String.Empty;
            string htmlBody = String.Empty;
            string rtfBody = String.Empty;
            bool hasAttachments = false;
            string internetMessageId = String.Empty;
            string inReplyTo = String.Empty;
            string internetConversationIndex = String.Empty;
            string receivedBy = String.Empty;
            string bcc = String.Empty;
            string cc = String.Empty;
            string recipients = String.Empty;
            string conversationTopic = String.Empty;
            string replyRecipientNames = String.Empty;
            string senderName = String.Empty;
            string senderEmailAddress = String.Empty;
            string senderSearchKey = String.Empty;
            string receivedOnBehalfByName = String.Empty;
            string receivedOnBehalfByEmailAddress = String.Empty;
            string receivedOnBehalfBySearchKey = String.Empty;
            // These two stay null unless the response carries the matching keys, and are passed on
            // as null.
            string? allLanguageHeaders = null;
            string? networkMessageId = null;
            // Placeholder replaced by receivedDateTime once the response is read.
            DateTime receivedTime = DateTime.Now;
            string internetMessageHeaders = String.Empty;

            List<IAttachment> attachments = new List<IAttachment>();
            List<ExtendedProperty> customProperties = new List<ExtendedProperty>();

            // A private Query is built, so callers cannot add their own options; the Expand text
            // is extended below once per requested property id.
            Query query = new Query();
            query.Expand = "singleValueExtendedProperties";
            query.Select = "subject,bodyPreview,body,hasAttachments,internetMessageId,conversationIndex,toRecipients,ccRecipients,bccRecipients,from,receivedDateTime,internetMessageHeaders";

            if (extendedProperties != null)
            {
                foreach (ExtendedPropertyId extendedPropertyId in extendedProperties)
                {
                    // Each id adds a filtered expansion: with ids whose text is A and B, Expand
                    // becomes
                    // "singleValueExtendedProperties,singleValueExtendedProperties($filter=id eq
                    // 'A'),singleValueExtendedProperties($filter=id eq 'B')".
                    query.Expand += ",singleValueExtendedProperties($filter=id eq '" + extendedPropertyId.ToString() + "')";
                }
            }

            string queryText = query.ToString();

            if (!string.IsNullOrEmpty(queryText))
            {
                url += "?" + queryText;
            }

            string jsonString = await GetResponse(url);

            dynamic? data = JsonConvert.DeserializeObject(jsonString);

            if (data != null)
            {
                // The response's @odata.context value is stored as the message Kind.
                kind = data["@odata.context"].Value;

                if(data["toRecipients"] != null)
                {
                    // To addresses are joined with semicolons with no leading separator: addresses
                    // a, b and c give "a;b;c".
                    foreach (dynamic recipient in data["toRecipients"])
                    {
                        if (recipient["emailAddress"] != null && recipient["emailAddress"]["address"] != null)
                        {
                            if (!String.IsNullOrEmpty(to))
                            {
                                to += ";" + recipient["emailAddress"]["address"].Value;
                            }
                            else
                            {
                                to = recipient["emailAddress"]["address"].Value;
                            }
                        }

                        // Each To recipient with an address also goes into the combined recipients
                        // text, which Cc and Bcc recipients extend below.
                        if (recipient["emailAddress"] != null && recipient["emailAddress"]["address"] != null)
                        {
                            recipients += "[" + recipient["emailAddress"]["name"].Value + " [" + recipient["emailAddress"]["address"].Value + "]";
                        }

                    }
                }
                

                // All sender-related fields come from the from address and name only when the
                // whole path is present; otherwise they keep their empty defaults.
                if(data["from"] != null && data["from"]["emailAddress"] != null && data["from"]["emailAddress"]["address"] != null)
                {
                    from = data["from"]["emailAddress"]["address"].Value;
                    senderName = data["from"]["emailAddress"]["name"].Value;
                    senderEmailAddress = data["from"]["emailAddress"]["address"].Value;
                    Independentsoft.Msg.EmailAddress emailAddress = new Independentsoft.Msg.EmailAddress();
                    emailAddress.Address = data["from"]["emailAddress"]["address"].Value;
                    emailAddress.Name = data["from"]["emailAddress"]["name"].Value;
                    // The search key is the address prefixed with "SMTP:", and the
                    // received-on-behalf fields below mirror the sender's values.
                    senderSearchKey = "SMTP:" + senderEmailAddress;
                    receivedOnBehalfByName = data["from"]["emailAddress"]["name"].Value;
                    receivedOnBehalfByEmailAddress = data["from"]["emailAddress"]["address"].Value;
                    receivedOnBehalfBySearchKey = "SMTP:" + receivedOnBehalfByEmailAddress;

                    replyRecipientNames = data["from"]["emailAddress"]["name"].Value;
                    // receivedBy starts from the sender's bracketed name and address; Received
                    // header values are appended to it later.
                    receivedBy += "[" + emailAddress.Name + " [" + emailAddress.Address + "]";
                }

                subject = data["subject"].Value;

                // The conversation topic is always the subject, and the plain body is the short
                // bodyPreview rather than the full body content.
                conversationTopic = subject;
                body = data["bodyPreview"].Value;

                if (data["body"] != null)
                {
                    // Only an html content type fills the HTML and RTF bodies, both with the same
                    // content; other bodies leave them empty.
                    if (data["body"]["contentType"] != null && data["body"]["contentType"].Value == "html")
                    {
                        htmlBody = data["body"]["content"].Value;
                        rtfBody = data["body"]["content"].Value;
                    }
                }
  
                hasAttachments = data["hasAttachments"].Value;

                internetMessageId = data["internetMessageId"].Value;

                if (data["conversationIndex"] != null)
                {
                    internetConversationIndex = data["conversationIndex"].Value;
                }

                // Cc recipients follow the same semicolon joining as To and also extend the
                // combined recipients text.
                if (data["ccRecipients"] != null)
                {
                    foreach (dynamic recipient in data["ccRecipients"])
                    {
                        if (recipient["emailAddress"] != null)
                        {
                            if (recipient["emailAddress"] != null && recipient["emailAddress"]["address"] != null)
                            {
                                if (!String.IsNullOrEmpty(cc))
                                {
                                    cc += ";" + recipient["emailAddress"]["address"].Value;
                                }
                                else
                                {
                                    cc = recipient["emailAddress"]["address"].Value;
                                }
                            }

                           if (recipient["emailAddress"] != null && recipient["emailAddress"]["address"] != null)
                            {
                                recipients += "[" + recipient["emailAddress"]["name"].Value + " [" + recipient["emailAddress"]["address"].Value + "]";
                            }
                        }
                    }
                }
               


                // Bcc recipients are joined the same way and also extend the combined recipients
                // text.
                if(data["bccRecipients"] != null)
                {
                    foreach (dynamic recipient in data["bccRecipients"])
                    {
                        if (recipient["emailAddress"] != null && recipient["emailAddress"]["address"] != null)
                        {
                            if (!String.IsNullOrEmpty(bcc))
                            {
                                bcc += ";" + recipient["emailAddress"]["address"].Value;
                            }
                            else
                            {
                                bcc = recipient["emailAddress"]["address"].Value;
                            }
                        }

                        // Unlike the To and Cc loops, the name and address tokens are concatenated
                        // here without reading .Value.
                        if (recipient["emailAddress"] != null && recipient["emailAddress"]["address"] != null)
                        {
                            recipients += "[" + recipient["emailAddress"]["name"] + " [" + recipient["emailAddress"]["address"] + "]";
                        }
                    }
                }

                // Each attachment in the response is turned into a Msg attachment; items with
                // neither type key are skipped.
                if(data["attachments"] != null)
                {
                    foreach (dynamic a in data["attachments"])
                    {
                        // An item carrying @odata.mediaContentType uses the FileAttachment
                        // constructor that takes the content bytes and content type, then gets its
                        // name set.
                        if (a["@odata.mediaContentType"] != null)
                        {
                            string contentType = a["@odata.mediaContentType"].Value;
                            string name = a["name"].Value;

                            FileAttachment attachment = new FileAttachment(a["contentBytes"].Value, contentType);

                            attachment.Name = name;

                            attachments.Add(attachment);
                            continue;

                        }
                        else if(a["@odata.type"] != null)
                        {
                            string name = a["name"].Value;

                            // File attachments are wrapped in a MimePart holding the content type
                            // and bytes and named through the constructor.
                            if(a["@odata.type"].Value == "#microsoft.graph.fileAttachment")
                            {
                                MimePart contentMimePart = new MimePart();
                                contentMimePart.ContentType = a["contentType"].Value;
                                contentMimePart.SetContent(a["contentBytes"].Value);

                                FileAttachment attachment = new FileAttachment(name, contentMimePart);

                                attachments.Add(attachment);
                            }
                            else if (a["@odata.type"].Value == "#microsoft.graph.itemAttachment" && a["item"] != null)
                            {
                                string attachedMessageMimeText = a["item"].ToString();

                                if (!string.IsNullOrWhiteSpace(attachedMessageMimeText))
                                {
                                    // The attached item's JSON is parsed as a Graph Message, and
                                    // its sender, subject, body and To addresses are copied into a
                                    // Msg MailMessage.
                                    Independentsoft.Graph.Mails.Message attachedMessage = new Independentsoft.Graph.Mails.Message(attachedMessageMimeText);

                                    MailMessage mailMessage = new MailMessage();
                                    mailMessage.From = attachedMessage.From.EmailAddress.Address;
                                    mailMessage.Subject = attachedMessage.Subject;
                                    mailMessage.Body = attachedMessage.Body.Content;

                                    foreach (Mails.Recipient recipentValue in attachedMessage.ToRecipients)
                                    {
                                        mailMessage.To.Add(recipentValue.EmailAddress.Address);
                                    }

                                    // For HTML items the HTML and RTF bodies both receive the same
                                    // body content, matching the outer message's handling.
                                    if (attachedMessage.IsHtml())
                                    {
                                        mailMessage.HtmlBody = attachedMessage.Body.Content;
                                        mailMessage.RtfBody = attachedMessage.Body.Content;
                                    }

                                    // The converted mail is wrapped as a message attachment so it
                                    // nests inside the outer Msg message.
                                    MessageAttachment attachment = new Independentsoft.Msg.MessageAttachment();
                                    attachment.Message = mailMessage;

                                    attachments.Add(attachment);
                                }
                            }
                        }
                    }
                }

                if (data["internetMessageHeaders"] != null)
                {
                    // Only headers named Received, compared case-insensitively, are appended to
                    // receivedBy; their values are concatenated with no separator.
                    foreach (dynamic header in data["internetMessageHeaders"])
                    {
                        if (header["name"].Value != null && header["value"].Value != null && String.Compare(header["name"].Value, "Received", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            receivedBy += header["value"].Value;
                        }
                    }
                }

                if (data["internetMessageId"] != null) 
                {
                    // InReplyTo receives the message's own internetMessageId value.
                    inReplyTo = data["internetMessageId"].Value;
                }

                receivedTime = data["receivedDateTime"].Value;

                // These keys are not in the $select list, so they are read only when present in
                // the response.
                if (data["AllLanguageHeaders"] != null)
                {
                    allLanguageHeaders = data["AllLanguageHeaders"].Value;
                }

                if(data["networkMessageId"] != null)
                {
                    networkMessageId = data["networkMessageId"].Value;
                }

                // Each extended property with both id and value becomes an ExtendedProperty; those
                // of a standard property set are dropped and only the rest are kept.
                if (data["singleValueExtendedProperties"] != null)
                {
                    foreach (dynamic property in data["singleValueExtendedProperties"])
                    {
                        if (property["id"] != null && property["value"] != null)
                        {
                             ExtendedProperty extendedProperty = new ExtendedProperty(property["id"].Value, property["value"].Value);

                            if (!extendedProperty.IsStandardPropertySetType())
                            {
                                customProperties.Add(extendedProperty);
                            }
                        }
                    }
                }
              
                if (data["internetMessageHeaders"] != null)
                {
                    // The array has one slot beyond the header count for a fixed trailing line:
                    // with 3 headers, slots 0 to 2 hold "name: value" lines and slot 3 holds
                    // "X-Receipt-Message_ID: 0".
                    string[] lines = new string[data["internetMessageHeaders"].Count + 1];

                    int i = 0;

                    foreach (dynamic header in data["internetMessageHeaders"])
                    {
                        lines[i] = header["name"].Value + ": " + header["value"].Value;
                        i++;
                    }

                    lines[data["internetMessageHeaders"].Count] = "X-Receipt-Message_ID: 0";
                   
                    // Lines are joined with the platform newline; when the response has no headers
                    // the text stays empty.
                    internetMessageHeaders = String.Join(Environment.NewLine, lines);
                }

                message = new Independentsoft.Msg.Message();

                message.Kind = kind;
                message.Subject = subject;
                message.Body = body;
                message.HtmlBody = htmlBody;
                message.Rtf = rtfBody;
                message.To = to;
                message.From = from;
                message.HasAttachments = hasAttachments;
                message.InternetMessageId = internetMessageId;
                message.InReplyTo = inReplyTo;
                message.InternetConversationIndex = internetConversationIndex;
               
                message.ReplyRecipientNames = replyRecipientNames;
                message.ReceivedByAddressType = Independentsoft.Msg.AddressType.Smtp;
                // The accumulated receivedBy text is used for both the received-by address and
                // name.
                message.ReceivedByEmailAddress = receivedBy;
                // The search key is set to the from address, which also supplies the separate
                // SenderSearchKey with its SMTP prefix.
                message.SearchKey = from;
                message.ReceivedByEmailType = AddressType.Smtp.ToString();
                message.ReceivedByName = receivedBy;
                message.RecipientType = RecipientType.To;
                message.AttachmentNames = String.Empty;
                message.ReceivedByEntryId = String.Empty;
                message.Bcc = bcc;
                message.SenderEntryId = String.Empty;
                message.Cc = cc;
                // DisplayTo repeats the semicolon-joined To list.
                message.DisplayTo = to;
                message.MessageClass = MessageClass.Email;
                message.Recipients = recipients;
                message.ReplyRecipientEntries = String.Empty;
                message.ConversationTopic = conversationTopic;
                message.SenderName = senderName;
                message.SenderEmailType = AddressType.Smtp.ToString();
                message.SenderAddressType = AddressType.Smtp;
                message.SenderEmailAddress = senderEmailAddress;
                message.SenderSearchKey = senderSearchKey;
                message.ReceivedOnBehalfName = receivedOnBehalfByName;
                message.ReceivedOnBehalfAddressType = AddressType.Smtp;
                message.ReceivedOnBehalfEmailAddress = receivedOnBehalfByEmailAddress;
                message.ReceivedOnBehalfSearchKey = receivedOnBehalfBySearchKey;
                message.AllLanguageHeaders = allLanguageHeaders;
                message.NetworkMessageId = networkMessageId;
                message.ReceivedTime = receivedTime;
          
                // Header text is handed over through a method call rather than a property, after
                // the other scalar fields are set.
                message.SetInternetMessageHeaders(internetMessageHeaders);
               
                // Attachments and the filtered custom properties are attached last, before the
                // message is returned.
                message.Attachments = attachments;
                message.ExtendedProperties = customProperties;
     
                return message;
            }

            // Reached only when the response parses to null.
            return null;
        }
    }
}
