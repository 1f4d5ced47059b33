using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;
using Xunit;

namespace Independentsoft.Graph.Tests
{
    public class TeamsTests
    {
        private static string NewId()
        {
            return Guid.NewGuid().ToString("N");
        }

        // A team made through the client (POST /teams); its id is in the Location of the creation.
        private static async Task<string> NewTeam(GraphClient client, string name)
        {
            return (await client.CreateTeam(new Team { DisplayName = name })).Split('\'')[1];
        }

        [Fact]
        public async Task TeamsCreatedFromGroupListedReadUpdatedDeleted()
        {
            GraphClient client = Service.SignedIn();
            User adele = await client.GetUser();
            User alex = await client.GetUser("alex@contoso.com");
            string groupId = (await client.CreateGroup(new Group { DisplayName = "Contoso Sales", MailNickname = "sales", SecurityEnabled = true })).Id;
            await client.CreateGroupMember(groupId, "alex@contoso.com");
            await client.AddGroupOwner(groupId);

            Team created = await client.CreateTeamFromGroup(new Team { DisplayName = "Contoso Sales", Description = "Sales team" }, groupId);
            Assert.Equal(groupId, created.Id);
            IList<ConversationMember> members = await client.GetTeamMembers(groupId);
            Assert.Equal(new[] { alex.Id, adele.Id }, members.Select(m => m.UserId));
            Assert.Equal(new[] { "owner" }, members[1].Roles);

            Team read = await client.GetTeam(groupId);
            Assert.Equal("Contoso Sales", read.DisplayName);
            Assert.Contains((await client.GetTeams()).Teams, t => t.Id == groupId);

            read.Description = "Sales and marketing";
            await client.UpdateTeam(read, new List<string> { "description" });
            Assert.Equal("Sales and marketing", (await client.GetTeam(groupId)).Description);

            await client.DeleteTeam(groupId);
            GraphException e = await Assert.ThrowsAsync<GraphException>(() => client.GetTeam(groupId));
            Assert.Equal("itemNotFound", e.Code);
            Assert.Equal("itemNotFound", (await Assert.ThrowsAsync<GraphException>(() => client.DeleteTeam(groupId))).Code);
        }

        [Fact]
        public async Task TeamMembersAddedListedUpdatedRemoved()
        {
            GraphClient client = Service.SignedIn();
            string teamId = await NewTeam(client, "Support");

            ConversationMember added = await client.AddTeamMember(teamId, new ConversationMember { DisplayName = "Alex", UserId = "alex-id" });
            ConversationMember owner = await client.AddTeamMemberAsync(teamId, new ConversationMember { DisplayName = "Adele", UserId = "https://graph.microsoft.com/v1.0/users('adele-id')", Roles = { "owner" } });
            Assert.Equal("adele-id", owner.UserId);

            IList<ConversationMember> members = await client.GetTeamMembers(teamId);
            Assert.Equal(new[] { "Alex", "Adele" }, members.Select(m => m.DisplayName));

            added.Roles.Add("owner");
            await client.UpdateTeamMember(teamId, added);
            Assert.Equal(new[] { "owner" }, (await client.GetTeamMember(teamId, added.Id)).Roles);

            added.DisplayName = "Alex W.";
            Assert.Equal("Alex W.", (await client.UpdateConversationMember(teamId, added)).DisplayName);

            await client.DeleteTeamMember(teamId, added.Id);
            Assert.Null(await client.GetTeamMember(teamId, added.Id));
            Assert.Single(await client.GetTeamMembers(teamId));
        }

        [Fact]
        public async Task ChannelsCreatedListedReadUpdatedDeleted()
        {
            GraphClient client = Service.SignedIn();
            string teamId = await NewTeam(client, "Support");

            Channel general = await client.CreateChannel(teamId, new Channel { DisplayName = "General", Description = "Everyone" });
            await client.CreateChannel(teamId, new Channel { DisplayName = "Projects" });

            Assert.Equal(new[] { "General", "Projects" }, (await client.GetChannels(teamId)).Select(c => c.DisplayName));
            Assert.Equal(2, (await client.GetTeamChannels(teamId)).Count);
            Assert.Equal("Everyone", (await client.GetChannel(teamId, general.Id)).Description);

            general.Description = "All of us";
            Assert.Equal("All of us", (await client.UpdateChannel(teamId, general, new List<string> { "description" })).Description);
            general.DisplayName = "Company";
            Assert.Equal("Company", (await client.UpdateChannel(teamId, general, new List<string> { "description", "displayName", "tenantId" })).DisplayName);

            await client.DeleteChannel(teamId, general.Id);
            GraphException e = await Assert.ThrowsAsync<GraphException>(() => client.GetChannel(teamId, general.Id));
            Assert.Equal("itemNotFound", e.Code);
        }

        [Fact]
        public async Task ChannelMembersAddedListedRemoved()
        {
            GraphClient client = Service.SignedIn();
            string teamId = await NewTeam(client, "Support");
            string channelId = (await client.CreateChannel(teamId, new Channel { DisplayName = "Escalations" })).Id;

            ConversationMember member = await client.AddChannelMember(teamId, channelId, new ConversationMember { DisplayName = "Alex", Roles = { "owner" } });

            Assert.Equal("Alex", (await client.GetChannelMember(teamId, channelId, member.Id)).DisplayName);
            Assert.Single(await client.GetChannelMembers(teamId, channelId));
            Assert.IsType<AadUserConversationMember>(Assert.Single(await client.GetConversationMembers(teamId, channelId)));

            await client.DeleteChannelMember(teamId, channelId, member.Id);
            Assert.Empty(await client.GetChannelMembers(teamId, channelId));
        }

        [Fact]
        public async Task ChannelMessagesAndRepliesRead()
        {
            GraphService.GraphServiceHandler service = Service.Create();
            GraphClient client = Service.SignedIn(service);
            string teamId = await NewTeam(client, "Releases");
            string channelId = (await client.CreateChannel(teamId, new Channel { DisplayName = "General" })).Id;
            string messageId = service.AddChannelMessage(teamId, channelId, "alex@contoso.com", "Release on Friday?");
            service.AddChannelMessage(teamId, channelId, "alex@contoso.com", "Build is green");

            ChatMessage reply = await client.ReplyChatMessageAsync(teamId, channelId, messageId, "Agreed");

            Assert.Equal(new[] { "Release on Friday?", "Build is green" }, (await client.GetChannelMessages(teamId, channelId)).Select(m => m.Body.Content));
            Assert.Equal(2, (await client.GetChatMessagesAsync(teamId, channelId)).Count);
            Assert.Equal(new[] { "Release on Friday?", "Build is green" }, (await client.GetChannelMessages(teamId, channelId, new QueryOptions.Query { Top = 1 })).Select(m => m.Body.Content));
            Assert.Equal(new[] { "Release on Friday?", "Build is green" }, (await client.GetChatMessagesAsync(teamId, channelId, new QueryOptions.Query { Top = 1 })).Select(m => m.Body.Content));
            Assert.Equal(new[] { "Release on Friday?", "Build is green" }, (await client.GetChatMessagesAsync(teamId, channelId, null, new QueryOptions.Query { Top = 1 })).Select(m => m.Body.Content));
            ChatMessage read = await client.GetChannelMessage(teamId, channelId, messageId);
            Assert.Equal("Release on Friday?", read.Body.Content);
            Assert.Equal("message", read.MessageType);
            Assert.Equal("Alex", read.From.User.DisplayName);
            Assert.NotEqual(default(DateTime), read.CreatedTime);
            Assert.Equal(messageId, (await client.GetChatMessageAsync(teamId, channelId, messageId)).Id);
            Assert.Equal(messageId, (await client.GetChatMessageReply(teamId, channelId, new UserId(messageId))).Id);

            Assert.Equal("Agreed", Assert.Single(await client.GetChannelMessageReplies(teamId, channelId, messageId)).Body.Content);
            Assert.Single(await client.GetChatMessageReplies(teamId, channelId, messageId));
            Assert.Equal(reply.Id, (await client.GetChannelMessageReply(teamId, channelId, messageId, reply.Id)).Id);

            GraphException e = await Assert.ThrowsAsync<GraphException>(() => client.GetChannelMessage(teamId, channelId, NewId()));
            Assert.Equal("itemNotFound", e.Code);
        }

        [Fact]
        public async Task ChatMessagesSentReadListedAcrossChats()
        {
            GraphService.GraphServiceHandler service = Service.Create();
            GraphClient client = Service.SignedIn(service);
            User adele = await client.GetUser();
            User alex = await client.GetUser("alex@contoso.com");
            Chat direct = new Chat { Type = ChatType.OneOnOne };
            direct.Members.Add(new ConversationMember { UserId = adele.Id, Roles = { "owner" } });
            direct.Members.Add(new ConversationMember { UserId = alex.Id, Roles = { "owner" } });
            Chat notes = new Chat { Topic = "Notes", Type = ChatType.Group };
            notes.Members.Add(new ConversationMember { UserId = adele.Id, Roles = { "owner" } });
            string firstChat = (await client.CreateChat(direct)).Id;
            string secondChat = (await client.CreateChat(notes)).Id;

            ChatMessage hello = await client.CreateChatMessageAsync(firstChat, "Hello");
            await client.CreateChatMessageAsync(secondChat, new ChatMessage { Body = new ItemBody("Lunch?") });

            Assert.Equal("Hello", Assert.Single(await client.GetChatMessages(firstChat)).Body.Content);
            Assert.Equal("Hello", (await client.GetChatMessage(firstChat, hello.Id)).Body.Content);
            Assert.Equal(hello.Id, (await client.GetChatMessage(firstChat, hello.Id, "alex@contoso.com")).Id);
            Assert.Equal(new[] { "Hello", "Lunch?" }, (await client.GetAllMessagesFromAllChats(new UserId())).Select(m => m.Body.Content));
            Assert.Equal("Hello", Assert.Single(await client.GetAllMessagesFromAllChats(new UserId(alex.Id))).Body.Content);

            // A message with a file attachment, posted the way any Graph caller posts one, read back through the client.
            string planId = await Service.Seed(service, client, HttpMethod.Post, "/chats/" + firstChat + "/messages", "{\"body\":{\"content\":\"The plan\"},\"attachments\":[{\"id\":\"1\",\"contentType\":\"reference\",\"contentUrl\":\"https://contoso.sharepoint.com/plan.docx\",\"name\":\"plan.docx\"}]}");
            ChatMessageAttachment plan = Assert.Single((await client.GetChatMessage(firstChat, planId)).Attachments);
            Assert.Equal(new[] { "reference", "plan.docx" }, new[] { plan.ContentType, plan.Name });
        }

        [Fact]
        public async Task OnlineMeetingsCreatedReadUpdatedDeleted()
        {
            GraphClient client = Service.SignedIn();

            OnlineMeeting meeting = await client.CreateOnlineMeeting(new OnlineMeeting { Subject = "Weekly sync", StartTime = new DateTime(2026, 3, 2, 9, 0, 0), EndTime = new DateTime(2026, 3, 2, 9, 30, 0) });
            Assert.NotNull(meeting.Id);
            Assert.Equal("Weekly sync", (await client.GetOnlineMeeting(meeting.Id)).Subject);

            meeting.Subject = "Weekly sync (moved)";
            Assert.Equal("Weekly sync (moved)", (await client.UpdateOnlineMeeting(meeting, new List<string> { "subject" })).Subject);

            await client.DeleteOnlineMeeting(meeting.Id);
            GraphException e = await Assert.ThrowsAsync<GraphException>(() => client.GetOnlineMeeting(meeting.Id));
            Assert.Equal("itemNotFound", e.Code);
        }

        [Fact]
        public async Task OnlineMeetingOfAnotherUserUpdatedByJoinUrl()
        {
            GraphService.GraphServiceHandler service = Service.Create();
            GraphClient client = Service.SignedIn(service);
            string id = await Service.Seed(service, client, HttpMethod.Post, "/users/alex@contoso.com/onlineMeetings", "{\"subject\": \"Alex's sync\", \"joinWebUrl\": \"https://teams.microsoft.com/l/meetup-join/alex\"}");

            OnlineMeeting meeting = await client.GetOnlineMeeting(id, "alex@contoso.com");
            meeting.Id = null;
            meeting.Subject = "Alex's sync (moved)";
            Assert.Equal(id, (await client.UpdateOnlineMeeting(meeting, new List<string> { "subject" }, new UserId("alex@contoso.com"))).Id);
            Assert.Equal("Alex's sync (moved)", (await client.GetOnlineMeeting(id, "alex@contoso.com")).Subject);
        }

        [Fact]
        public async Task TeamCreatedMembersAddedAndJoinedTeamsListed()
        {
            GraphClient client = Service.SignedIn();
            User adele = await client.GetUser();
            User alex = await client.GetUser("alex@contoso.com");
            Team team = new Team { DisplayName = "Architecture", Description = "Design reviews" };
            team.Members.Add(new ConversationMember { UserId = adele.Id, Roles = { "owner" } });

            string location = await client.CreateTeam(team);
            string teamId = location.Split('\'')[1];
            Assert.Equal("Design reviews", (await client.GetTeam(teamId)).Description);
            Assert.Equal(teamId, (await client.GetJoinedTeams()).Single().Id);
            Assert.Empty(await client.GetJoinedTeams(alex.Id));

            await client.AddUserToTeam(teamId, alex.Id, new ConversationMember { DisplayName = "Alex", UserId = alex.Id });
            await client.CreateTeamMember(teamId, new ConversationMember { DisplayName = "Guest", Roles = { "guest" } });

            Assert.Equal(teamId, (await client.GetJoinedTeams(new UserId("alex@contoso.com"))).Single().Id);
            Assert.Equal(new[] { adele.Id, alex.Id, null }, (await client.GetConversationMembersAsync(teamId, null)).Select(m => m.UserId));

            await client.DeleteTeam(teamId);
            Assert.Empty(await client.GetJoinedTeams());
        }

        [Fact]
        public async Task AllAndIncomingChannelsListed()
        {
            GraphService.GraphServiceHandler service = Service.Create();
            GraphClient client = Service.SignedIn(service);
            string teamId = await NewTeam(client, "Contoso");
            string partnerTeamId = await NewTeam(client, "Fabrikam");
            await client.CreateChannel(teamId, new Channel { DisplayName = "General" });
            Channel shared = await client.CreateChannel(partnerTeamId, new Channel { DisplayName = "Partners" });

            service.ShareChannel(partnerTeamId, shared.Id, teamId);

            Assert.Equal("General", (await client.GetAllChannels(teamId)).Single().DisplayName);
            Assert.Equal(shared.Id, (await client.GetIncomingChannels(teamId)).Single().Id);
            Assert.Empty(await client.GetIncomingChannels(partnerTeamId));
        }

        [Fact]
        public async Task ChatsCreatedAndListed()
        {
            GraphClient client = Service.SignedIn();
            User adele = await client.GetUser();
            User alex = await client.GetUser("alex@contoso.com");
            Chat lunch = new Chat { Topic = "Lunch crew", Type = ChatType.Group };
            Chat direct = new Chat { Type = ChatType.OneOnOne };

            foreach (Chat chat in new[] { lunch, direct })
            {
                chat.Members.Add(new ConversationMember { UserId = adele.Id, Roles = { "owner" } });
                chat.Members.Add(new ConversationMember { UserId = alex.Id, Roles = { "owner" } });
            }

            Chat first = await client.CreateChat(lunch);
            Chat second = await client.CreateChatAsync(direct);

            Assert.Equal(ChatType.OneOnOne, second.Type);
            Assert.Equal(new[] { "Lunch crew", null }, (await client.GetChats()).Select(c => c.Topic));
            Assert.Equal(new[] { first.Id, second.Id }, (await client.GetChats(alex.Id)).Select(c => c.Id));
        }
    }
}
