using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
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

        [Fact]
        public async Task TeamsCreatedFromGroupListedReadUpdatedDeleted()
        {
            GraphClient client = Service.SignedIn();
            string groupId = NewId();

            Team created = await client.CreateTeamFromGroup(new Team { DisplayName = "Contoso Sales", Description = "Sales team" }, groupId);
            Assert.Equal(groupId, created.Id);

            Team read = await client.GetTeam(groupId);
            Assert.Equal("Contoso Sales", read.DisplayName);
            Assert.Contains((await client.GetTeams()).Teams, t => t.Id == groupId);

            read.Description = "Sales and marketing";
            await client.UpdateTeam(read, new List<string> { "description" });
            Assert.Equal("Sales and marketing", (await client.GetTeam(groupId)).Description);

            await client.DeleteTeam(groupId);
            GraphException e = await Assert.ThrowsAsync<GraphException>(() => client.GetTeam(groupId));
            Assert.Equal("itemNotFound", e.Code);
        }

        [Fact]
        public async Task TeamMembersAddedListedUpdatedRemoved()
        {
            GraphClient client = Service.SignedIn();
            string teamId = NewId();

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
            string teamId = NewId();

            Channel general = await client.CreateChannel(teamId, new Channel { DisplayName = "General", Description = "Everyone" });
            await client.CreateChannel(teamId, new Channel { DisplayName = "Projects" });

            Assert.Equal(new[] { "General", "Projects" }, (await client.GetChannels(teamId)).Select(c => c.DisplayName));
            Assert.Equal(2, (await client.GetTeamChannels(teamId)).Count);
            Assert.Equal("Everyone", (await client.GetChannel(teamId, general.Id)).Description);

            general.Description = "All of us";
            Assert.Equal("All of us", (await client.UpdateChannel(teamId, general, new List<string> { "description" })).Description);

            await client.DeleteChannel(teamId, general.Id);
            GraphException e = await Assert.ThrowsAsync<GraphException>(() => client.GetChannel(teamId, general.Id));
            Assert.Equal("itemNotFound", e.Code);
        }

        [Fact]
        public async Task ChannelMembersAddedListedRemoved()
        {
            GraphClient client = Service.SignedIn();
            string teamId = NewId();
            string channelId = NewId();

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
            string teamId = NewId();
            string channelId = NewId();
            string messageId = service.AddChannelMessage(teamId, channelId, "Release on Friday?");
            service.AddChannelMessage(teamId, channelId, "Build is green");

            ChatMessage reply = await client.ReplyChatMessageAsync(teamId, channelId, messageId, "Agreed");

            Assert.Equal(new[] { "Release on Friday?", "Build is green" }, (await client.GetChannelMessages(teamId, channelId)).Select(m => m.Body.Content));
            Assert.Equal(2, (await client.GetChatMessagesAsync(teamId, channelId)).Count);
            Assert.Equal("Release on Friday?", (await client.GetChannelMessage(teamId, channelId, messageId)).Body.Content);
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
            GraphClient client = Service.SignedIn();
            string firstChat = NewId();
            string secondChat = NewId();

            ChatMessage hello = await client.CreateChatMessageAsync(firstChat, "Hello");
            await client.CreateChatMessageAsync(secondChat, new ChatMessage { Body = new ItemBody("Lunch?") });

            Assert.Equal("Hello", Assert.Single(await client.GetChatMessages(firstChat)).Body.Content);
            Assert.Equal("Hello", (await client.GetChatMessage(firstChat, hello.Id)).Body.Content);
            Assert.Equal(new[] { "Hello", "Lunch?" }, (await client.GetAllMessagesFromAllChats(new UserId())).Select(m => m.Body.Content));
            Assert.Empty(await client.GetChats());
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
        }

        [Fact]
        public async Task AllAndIncomingChannelsListed()
        {
            GraphService.GraphServiceHandler service = Service.Create();
            GraphClient client = Service.SignedIn(service);
            string teamId = NewId();
            string partnerTeamId = NewId();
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
