using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
using Xunit;

namespace Independentsoft.Graph.Tests
{
    public class ContactsGroupsTests
    {
        private static Contact NewContact(string givenName, string surname)
        {
            return new Contact { GivenName = givenName, Surname = surname, DisplayName = givenName + " " + surname };
        }

        [Fact]
        public async Task ContactCreatedReadUpdatedDeleted()
        {
            GraphClient client = Service.SignedIn();

            Contact created = await client.CreateContact(NewContact("Pavel", "Bansky"));
            Assert.Equal("Pavel Bansky", (await client.GetContact(created.Id)).DisplayName);

            created.JobTitle = "Engineer";
            Contact updated = await client.UpdateContact(created, new List<string> { "jobTitle" });
            Assert.Equal("Engineer", updated.JobTitle);
            Assert.Equal("Bansky", (await client.GetContact(created.Id, new UserId("adele@contoso.com"))).Surname);

            await client.DeleteContact(created.Id);
            GraphException e = await Assert.ThrowsAsync<GraphException>(() => client.GetContact(created.Id));
            Assert.Equal("itemNotFound", e.Code);

            ContactFolder friends = await client.CreateContactFolder("Friends");
            Contact filed = await client.CreateContact(NewContact("Ana", "One"), friends.Id);
            Assert.Equal("Ana One", (await client.GetContact(filed.Id)).DisplayName);
            filed.JobTitle = "Pilot";
            Assert.Equal("Pilot", (await client.UpdateContact(filed, new List<string> { "jobTitle" })).JobTitle);
            await client.DeleteContact(filed.Id);
            Assert.Empty(await client.GetContacts(friends.Id, (UserId)null));
        }

        [Fact]
        public async Task ContactsListedInAFolderOwnAndAnotherUsers()
        {
            GraphClient client = Service.SignedIn();
            ContactFolder friends = await client.CreateContactFolder("Friends");
            await client.CreateContact(NewContact("Ana", "One"), friends.Id);
            await client.CreateContact(NewContact("Bo", "Two"), friends.Id);
            await client.CreateContact(NewContact("Cy", "Three"));

            Assert.Equal(new[] { "Ana One", "Bo Two" }, (await client.GetContacts(friends.Id, (UserId)null)).Select(c => c.DisplayName));
            Assert.Equal("Bo Two", (await client.GetContacts(friends.Id, new UserId(), new Query { Filter = new IsEqualTo("givenName", "Bo") })).Single().DisplayName);

            ContactFolder team = await client.CreateContactFolder("Team", new UserId("alex@contoso.com"));
            await client.CreateContact(NewContact("Dee", "Four"), team.Id, "alex@contoso.com");
            Assert.Equal("Dee Four", (await client.GetContacts(team.Id, "alex@contoso.com")).Single().DisplayName);
        }

        [Fact]
        public async Task ContactChangesFollowedByDeltaTokenOrLink()
        {
            GraphClient client = Service.SignedIn();
            Contact first = await client.CreateContact(NewContact("Ana", "One"));

            ContactChanges all = await client.GetContactChanges();
            Assert.Equal(first.Id, all.Contacts.Single().Id);

            Contact second = await client.CreateContact(NewContact("Bo", "Two"));
            await client.DeleteContact(first.Id);
            ContactChanges since = await client.GetContactChanges(all.DeltaLink.Substring(all.DeltaLink.IndexOf("$deltatoken=") + 12));

            Assert.Equal(new[] { second.Id, first.Id }, since.Contacts.Select(c => c.Id));
            Assert.Null(since.Contacts[1].DisplayName);
            Assert.NotEqual(all.DeltaLink, since.DeltaLink);
            Assert.Empty((await client.GetContactChanges(since.DeltaLink, new Query { Top = 10 })).Contacts);
        }

        [Fact]
        public async Task ContactFoldersCreatedAndListed()
        {
            GraphClient client = Service.SignedIn();
            ContactFolder friends = await client.CreateContactFolder("Friends");
            ContactFolder close = await client.CreateContactFolder("Close \"friends\"", friends.Id);
            await client.CreateContactFolder("Team", null, "alex@contoso.com");

            Assert.Equal("Friends", (await client.GetContactFolders()).Single().DisplayName);
            Assert.Equal(close.Id, (await client.GetContactFolders(friends.Id)).Single().Id);
            Assert.Equal(friends.Id, (await client.GetContactFolders(friends.Id)).Single().ParentFolderId);
            Assert.Equal("Close \"friends\"", close.DisplayName);
            Assert.Equal("Team", (await client.GetContactFolders(new UserId("alex@contoso.com"))).Single().DisplayName);
        }

        [Fact]
        public async Task OwnContactsListedAndContactsAndFoldersCreatedForAUser()
        {
            GraphClient client = Service.SignedIn();
            UserId alex = new UserId("alex@contoso.com");
            await client.CreateContact(NewContact("Ana", "One"));

            ContactFolder clients = await client.CreateContactFolder(alex, null, "Clients");
            ContactFolder key = await client.CreateContactFolder(alex, clients.Id, "Key clients");
            Contact bo = await client.CreateContact(alex, clients.Id, NewContact("Bo", "Two"));
            await client.CreateContact(alex, null, NewContact("Cy", "Three"));

            Assert.Equal("Ana One", (await client.GetContacts()).Single().DisplayName);
            Assert.Equal("Cy Three", (await client.GetContacts(alex)).Single().DisplayName);
            Assert.Equal(bo.Id, (await client.GetContacts(clients.Id, alex)).Single().Id);
            Assert.Equal("Clients", (await client.GetContactFolders(alex)).Single().DisplayName);
            Assert.Equal(key.Id, (await client.GetContactFolders(clients.Id, alex)).Single().Id);
        }

        private static async Task<Group> NewGroup(GraphClient client, string name)
        {
            return await client.CreateGroup(new Group { DisplayName = name, MailNickname = name.ToLowerInvariant(), SecurityEnabled = true });
        }

        [Fact]
        public async Task GroupsCreatedReadListedWithAFilterAndUpdated()
        {
            GraphClient client = Service.SignedIn();
            Group sales = await NewGroup(client, "Sales");
            await NewGroup(client, "Marketing");

            Assert.Equal("Sales", (await client.GetGroup(sales.Id)).DisplayName);
            Assert.True((await client.GetGroupAsync(sales.Id)).SecurityEnabled);
            Assert.Equal(new[] { "Sales", "Marketing" }, (await client.GetGroups()).Select(g => g.DisplayName));
            Assert.Equal(sales.Id, (await client.GetGroups(new Query { Filter = new StartsWith("displayName", "Sa") })).Single().Id);

            sales.Description = "Sales team";
            await client.UpdateGroup(sales, new List<string> { "description" });
            sales.DisplayName = "Sales EMEA";
            await client.UpdateGroup(sales);
            Group read = await client.GetGroup(sales.Id);
            Assert.Equal("Sales EMEA", read.DisplayName);
            Assert.Equal("Sales team", read.Description);

            GraphException e = await Assert.ThrowsAsync<GraphException>(() => client.GetGroup("0123456789abcdef0123456789abcdef"));
            Assert.Equal("itemNotFound", e.Code);
        }

        [Fact]
        public async Task GroupDeletedAndListedAsDeleted()
        {
            GraphClient client = Service.SignedIn();
            Group group = await NewGroup(client, "Old");
            Group kept = await NewGroup(client, "Kept");
            await client.AddGroupMember(kept.Id, group.Id);

            await client.DeleteGroup(group.Id);
            Assert.Empty(await client.GetGroupMembers(kept.Id));

            Assert.Equal("itemNotFound", (await Assert.ThrowsAsync<GraphException>(() => client.GetGroupAsync(group.Id))).Code);
            Assert.Equal("Kept", (await client.GetGroups()).Single().DisplayName);
            Group deleted = (await client.GetDeletedGroups()).Single();
            Assert.Equal(group.Id, deleted.Id);
            Assert.NotEqual(default, deleted.DeletedTime);
        }

        [Fact]
        public async Task GroupMembersAndOwnersAddedListedAndRemoved()
        {
            GraphClient client = Service.SignedIn();
            Group team = await NewGroup(client, "Team");
            Group leads = await NewGroup(client, "Leads");
            User alex = await client.GetUser("alex@contoso.com");
            User adele = await client.GetUser();

            await client.CreateGroupMember(team.Id, "alex@contoso.com");
            await client.AddGroupMember(team.Id, leads.Id);
            await client.AddGroupOwner(team.Id);
            await client.AddGroupOwner(team.Id, alex.Id);

            IList<DirectoryObject> members = await client.GetGroupMembers(team.Id);
            Assert.Equal("Alex", Assert.IsType<User>(members[0]).DisplayName);
            Assert.Equal(leads.Id, Assert.IsType<Group>(members[1]).Id);
            Assert.Equal(members.Select(m => m.Id), (await client.GetGroupMembers(team.Id, new Query { Top = 1 })).Select(m => m.Id));
            Assert.Equal(new[] { adele.Id, alex.Id }, (await client.GetGroupOwners(team.Id)).Select(o => o.Id));

            await client.DeleteGroupMember(team.Id, alex.Id);
            await client.DeleteGroupOwner(team.Id, adele.Id);

            Assert.Equal(leads.Id, (await client.GetGroupMembers(team.Id, new Query { Top = 5 })).Single().Id);
            Assert.Equal(alex.Id, (await client.GetGroupOwners(team.Id)).Single().Id);
            Assert.Equal("itemNotFound", (await Assert.ThrowsAsync<GraphException>(() => client.DeleteGroupMember(team.Id, alex.Id))).Code);

            await client.DeleteGroupDirectoryObjectMember(team.Id, leads.Id);
            Assert.Empty(await client.GetGroupMembers(team.Id));

            Group made = await client.CreateGroup(new Group { DisplayName = "Made", MailNickname = "made", SecurityEnabled = true, Members = { alex.Id, leads.Id }, Owners = { adele.Id } });
            Assert.Equal(new[] { alex.Id, leads.Id }, (await client.GetGroupMembers(made.Id)).Select(m => m.Id));
            Assert.Equal(adele.Id, (await client.GetGroupOwners(made.Id)).Single().Id);
        }

        [Fact]
        public async Task GroupMemberOfAndTransitiveLists()
        {
            GraphClient client = Service.SignedIn();
            Group all = await NewGroup(client, "All");
            Group team = await NewGroup(client, "Team");
            Group leads = await NewGroup(client, "Leads");
            await client.AddGroupMember(all.Id, team.Id);
            await client.AddGroupMember(team.Id, leads.Id);
            await client.CreateGroupMember(leads.Id, "alex@contoso.com");

            Assert.Equal(team.Id, (await client.GetGroupMemberOf(leads.Id)).Single().Id);
            Assert.Equal(new[] { team.Id, all.Id }, (await client.GetGroupTransitiveMemberOf(leads.Id)).Select(g => g.Id));
            IList<DirectoryObject> everyone = await client.GetGroupTransitiveMembers(all.Id);
            Assert.Equal(new[] { "Team", "Leads" }, everyone.OfType<Group>().Select(g => g.DisplayName));
            Assert.Equal("Alex", everyone.OfType<User>().Single().DisplayName);

            Assert.Empty(await client.GetMyMemberOfGroups());
            await client.CreateGroupMember(team.Id, "adele@contoso.com");
            Assert.Equal(team.Id, (await client.GetMyMemberOfGroups()).Single().Id);
        }

        [Fact]
        public async Task GroupChangesWithTheDeltaLinkFollowed()
        {
            GraphClient client = Service.SignedIn();
            Group first = await NewGroup(client, "First");

            GroupChanges all = await client.GetGroupChanges();
            Assert.Equal(first.Id, all.Groups.Single().Id);

            Group second = await NewGroup(client, "Second");
            await client.DeleteGroup(first.Id);
            GroupChanges since = await client.GetGroupChanges(all.DeltaLink);

            Assert.Equal(new[] { second.Id, first.Id }, since.Groups.Select(g => g.Id));
            Assert.Empty((await client.GetGroupsDeltaAsync(since.DeltaLink)).Groups);
        }

        [Fact]
        public async Task GroupAddedToFavorites()
        {
            GraphClient client = Service.SignedIn();
            Group group = await NewGroup(client, "Fans");

            await client.AddGroupToFavorites(group.Id);
            await client.AddGroupToFavorite(group.Id);

            GraphException e = await Assert.ThrowsAsync<GraphException>(() => client.AddGroupToFavorites("0123456789abcdef0123456789abcdef"));
            Assert.Equal("itemNotFound", e.Code);
        }
    }
}
