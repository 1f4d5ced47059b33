using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using Xunit;

namespace Independentsoft.Graph.Tests
{
    // Mail folders, message rules, Outlook categories and mailbox settings, through GraphClient against the Graph stand-in.
    public class MailFoldersTests
    {
        [Fact]
        public async Task MailFoldersListedAndRead()
        {
            GraphClient client = Service.SignedIn();

            IList<MailFolder> folders = await client.GetMailFolders();
            MailFolder inbox = await client.GetMailFolder(StandardMailboxFolder.Inbox);

            Assert.Contains(folders, f => f.DisplayName == "Sent Items");
            Assert.Equal("Inbox", inbox.DisplayName);
            Assert.Equal(inbox.Id, folders.Single(f => f.DisplayName == "Inbox").Id);
            Assert.Equal("Inbox", (await client.GetMailFolder(inbox.Id, "adele@contoso.com")).DisplayName);
        }

        [Fact]
        public async Task MailFolderCreatedAtTopLevelAndAsChild()
        {
            GraphClient client = Service.SignedIn();

            MailFolder projects = await client.CreateMailFolder("Projects");
            MailFolder reports = await client.CreateMailFolder(new MailFolder("Reports"));
            MailFolder alpha = await client.CreateChildlMailFolder(projects.Id, "Alpha");
            MailFolder beta = await client.CreateChildFolder(projects.Id, "Beta");
            MailFolder gamma = await client.CreateChildlMailFolder(new MailFolder("Gamma"), alpha.Id);
            Assert.Equal(projects.Id, alpha.ParentFolderId);

            IList<MailFolder> top = await client.GetMailFolders();
            Assert.Contains(top, f => f.Id == projects.Id && f.DisplayName == "Projects");
            Assert.Contains(top, f => f.Id == reports.Id && f.DisplayName == "Reports");
            Assert.DoesNotContain(top, f => f.Id == alpha.Id);
            Assert.Equal(new[] { "Alpha", "Beta" }, (await client.GetChildMailFolders(projects.Id)).Select(f => f.DisplayName));
            Assert.Equal(new[] { beta.Id }, (await client.GetChildMailFolders(new UserId(), projects.Id, null)).Select(f => f.Id).Where(id => id == beta.Id));
            Assert.Equal(gamma.Id, Assert.Single(await client.GetChildMailFolders(alpha.Id)).Id);
            Assert.Equal("Project \"Delta\" C:\\Plans", (await client.CreateMailFolder("Project \"Delta\" C:\\Plans")).DisplayName);
        }

        [Fact]
        public async Task MailFolderRenamed()
        {
            GraphClient client = Service.SignedIn();
            MailFolder folder = await client.CreateMailFolder("Draft ideas");

            folder.DisplayName = "Ideas";
            MailFolder renamed = await client.UpdateMailFolder(folder);

            Assert.Equal(folder.Id, renamed.Id);
            Assert.Equal("Ideas", renamed.DisplayName);
            Assert.Equal("Ideas", (await client.GetMailFolder(folder.Id)).DisplayName);
        }

        [Fact]
        public async Task MailFolderMoved()
        {
            GraphClient client = Service.SignedIn();
            MailFolder folder = await client.CreateMailFolder("Receipts");
            MailFolder year = await client.CreateChildlMailFolder(folder.Id, "2024");
            MailFolder inbox = await client.GetMailFolder(StandardMailboxFolder.Inbox);

            MailFolder moved = await client.MoveMailFolder(folder.Id, StandardMailboxFolder.Inbox);

            Assert.Equal(folder.Id, moved.Id);
            Assert.Equal(inbox.Id, moved.ParentFolderId);
            Assert.DoesNotContain(await client.GetMailFolders(), f => f.Id == folder.Id);
            Assert.Contains(await client.GetChildMailFolders(inbox.Id), f => f.Id == folder.Id);
            Assert.Equal(year.Id, Assert.Single(await client.GetChildMailFolders(folder.Id)).Id);
        }

        [Fact]
        public async Task MailFolderCopied()
        {
            GraphClient client = Service.SignedIn();
            MailFolder source = await client.CreateMailFolder("Templates");
            MailFolder letters = await client.CreateChildlMailFolder(source.Id, "Letters");
            MailFolder backup = await client.CreateMailFolder("Backup");

            MailFolder copy = await client.CopyMailFolder(source.Id, backup.Id);

            Assert.NotEqual(source.Id, copy.Id);
            Assert.Equal("Templates", copy.DisplayName);
            Assert.Equal(backup.Id, copy.ParentFolderId);
            Assert.Contains(await client.GetMailFolders(), f => f.Id == source.Id);
            MailFolder copiedChild = Assert.Single(await client.GetChildMailFolders(copy.Id));
            Assert.Equal("Letters", copiedChild.DisplayName);
            Assert.NotEqual(letters.Id, copiedChild.Id);
        }

        [Fact]
        public async Task MailFolderDeleted()
        {
            GraphClient client = Service.SignedIn();
            MailFolder folder = await client.CreateMailFolder("Old stuff");

            await client.DeleteMailFolder(folder.Id);

            Assert.DoesNotContain(await client.GetMailFolders(), f => f.Id == folder.Id);
            Assert.Equal("itemNotFound", (await Assert.ThrowsAsync<GraphException>(() => client.GetMailFolder(folder.Id))).Code);
            Assert.Equal("itemNotFound", (await Assert.ThrowsAsync<GraphException>(() => client.DeleteMailFolder(folder.Id))).Code);
        }

        [Fact]
        public async Task MailFolderChanges()
        {
            GraphClient client = Service.SignedIn();
            MailFolder temporary = await client.CreateMailFolder("Temporary");

            MailFolderChanges first = await client.GetMailFolderChanges();
            MailFolder invoices = await client.CreateMailFolder("Invoices");
            await client.DeleteMailFolder(temporary.Id);
            MailFolderChanges next = await client.GetMailFolderChanges(first.DeltaLink);

            Assert.Contains(first.MailFolders, f => f.DisplayName == "Inbox");
            Assert.Contains(first.MailFolders, f => f.Id == temporary.Id);
            Assert.Equal(new[] { invoices.Id, temporary.Id }, next.MailFolders.Select(f => f.Id));
            Assert.Empty((await client.GetMailFolderChanges(next.DeltaLink)).MailFolders);
        }

        [Fact]
        public async Task MessageRuleCreatedAndListed()
        {
            GraphClient client = Service.SignedIn();
            MessageRule rule = new MessageRule { DisplayName = "From partner", IsEnabled = true, Sequence = 2, Conditions = new MessageRulePredicates(), Actions = new MessageRuleActions { MarkAsRead = true } };
            rule.Conditions.BodyOrSubjectContains.Add("invoice");

            MessageRule created = await client.CreateMessageRule(rule);

            Assert.NotNull(created.Id);
            Assert.True(created.Actions.MarkAsRead);
            Assert.Equal(new[] { "invoice" }, created.Conditions.BodyOrSubjectContains);
            MessageRule listed = Assert.Single(await client.GetMessageRules());
            Assert.Equal(created.Id, listed.Id);
            Assert.Equal("From partner", listed.DisplayName);
            Assert.Equal(2, listed.Sequence);
            Assert.Single(await client.GetMessageRules("adele@contoso.com"));
        }

        [Fact]
        public async Task MessageRuleUpdated()
        {
            GraphClient client = Service.SignedIn();
            MessageRule rule = await client.CreateMessageRule(new MessageRule { DisplayName = "Newsletters", IsEnabled = true, Actions = new MessageRuleActions { MarkAsRead = true } });

            rule.DisplayName = "Weekly newsletters";
            rule.IsEnabled = false;
            MessageRule updated = await client.UpdateMessageRule(rule);

            Assert.Equal("Weekly newsletters", updated.DisplayName);
            Assert.False(updated.IsEnabled);
            Assert.False(Assert.Single(await client.GetMessageRules()).IsEnabled);
        }

        [Fact]
        public async Task MessageRuleDeleted()
        {
            GraphClient client = Service.SignedIn();
            MessageRule rule = await client.CreateMessageRule(new MessageRule { DisplayName = "Spam", IsEnabled = true, Actions = new MessageRuleActions { Delete = true } });

            await client.DeleteMessageRule(rule.Id);

            Assert.Empty(await client.GetMessageRules());
            Assert.Equal("itemNotFound", (await Assert.ThrowsAsync<GraphException>(() => client.DeleteMessageRule(rule.Id))).Code);
        }

        [Fact]
        public async Task OutlookCategoryCreatedWithColourAndRead()
        {
            GraphClient client = Service.SignedIn();

            OutlookCategory created = await client.CreateOutlookCategory(new OutlookCategory("Project X", OutlookCategoryColor.Red));
            OutlookCategory read = await client.GetOutlookCategory(created.Id);

            Assert.NotNull(created.Id);
            Assert.Equal(OutlookCategoryColor.Red, created.Color);
            Assert.Equal("Project X", read.DisplayName);
            Assert.Equal(OutlookCategoryColor.Red, read.Color);
            Assert.Equal("itemNotFound", (await Assert.ThrowsAsync<GraphException>(() => client.GetOutlookCategory("0123456789abcdef0123456789abcdef"))).Code);
        }

        [Fact]
        public async Task OutlookCategoriesListed()
        {
            GraphClient client = Service.SignedIn();
            await client.CreateOutlookCategory(new OutlookCategory("Travel", OutlookCategoryColor.Green));
            await client.CreateOutlookCategory(new OutlookCategory("Family", OutlookCategoryColor.Yellow), "adele@contoso.com");

            IList<OutlookCategory> categories = await client.GetOutlookCategories();

            Assert.Equal(new[] { "Travel", "Family" }, categories.Select(c => c.DisplayName));
            Assert.Equal(new[] { OutlookCategoryColor.Green, OutlookCategoryColor.Yellow }, categories.Select(c => c.Color));
            Assert.Equal(2, (await client.GetOutlookCategories("adele@contoso.com")).Count);
        }

        [Fact]
        public async Task OutlookCategoryUpdated()
        {
            GraphClient client = Service.SignedIn();
            OutlookCategory category = await client.CreateOutlookCategory(new OutlookCategory("Urgent", OutlookCategoryColor.Red));

            category.Color = OutlookCategoryColor.Blue;
            OutlookCategory updated = await client.UpdateOutlookCategory(category, new UserId());

            Assert.Equal(OutlookCategoryColor.Blue, updated.Color);
            Assert.Equal("Urgent", updated.DisplayName);
            Assert.Equal(OutlookCategoryColor.Blue, (await client.GetOutlookCategory(category.Id)).Color);
        }

        [Fact]
        public async Task OutlookCategoryDeleted()
        {
            GraphClient client = Service.SignedIn();
            OutlookCategory category = await client.CreateOutlookCategory(new OutlookCategory("Later", OutlookCategoryColor.Orange));

            await client.DeleteOutlookCategory(category.Id, new UserId());

            Assert.Empty(await client.GetOutlookCategories());
            Assert.Equal("itemNotFound", (await Assert.ThrowsAsync<GraphException>(() => client.DeleteOutlookCategory(category.Id))).Code);
        }

        [Fact]
        public async Task MailboxSettingsReadAndUpdated()
        {
            GraphClient client = Service.SignedIn();

            MailboxSettings settings = await client.GetMailboxSettings();
            Assert.Equal("UTC", settings.TimeZone);

            settings.TimeZone = "W. Europe Standard Time";
            settings.DateFormat = "dd.MM.yyyy";
            MailboxSettings saved = await client.SetMailboxSettings(settings);

            Assert.Equal("W. Europe Standard Time", saved.TimeZone);
            MailboxSettings read = await client.GetMailboxSettings("adele@contoso.com");
            Assert.Equal("dd.MM.yyyy", read.DateFormat);
            Assert.Equal("08:00:00.0000000", read.WorkingHours.StartTime);
            Assert.Equal("UTC", (await client.GetMailboxSettings("alex@contoso.com")).TimeZone);
        }

        [Fact]
        public async Task AutomaticRepliesRead()
        {
            GraphClient client = Service.SignedIn();
            Assert.Equal(AutomaticRepliesStatus.Disabled, (await client.GetAutomaticRepliesSettings()).Status);

            MailboxSettings settings = new MailboxSettings { AutomaticRepliesSetting = new AutomaticRepliesSetting { Status = AutomaticRepliesStatus.AlwaysEnabled, ExternalAudience = ExternalAudience.ContactsOnly, InternalReplyMessage = "Back on Monday." } };
            await client.UpdateMailboxSettings(settings, new UserId());

            AutomaticRepliesSetting replies = await client.GetAutomaticRepliesSettings("adele@contoso.com");
            Assert.Equal(AutomaticRepliesStatus.AlwaysEnabled, replies.Status);
            Assert.Equal(ExternalAudience.ContactsOnly, replies.ExternalAudience);
            Assert.Equal("Back on Monday.", replies.InternalReplyMessage);
        }

        [Fact]
        public async Task WorkingHoursRead()
        {
            GraphClient client = Service.SignedIn();

            WorkingHours hours = await client.GetWorkingHours();

            Assert.Equal("08:00:00.0000000", hours.StartTime);
            Assert.Equal("17:00:00.0000000", hours.EndTime);
            Assert.Equal("UTC", hours.TimeZone.Name);
            Assert.Equal(new[] { DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday }, hours.DaysOfWeek);
            Assert.Equal("17:00:00.0000000", (await client.GetWorkingHours("alex@contoso.com")).EndTime);
        }
    }
}
