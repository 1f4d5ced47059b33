using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Users;
using Xunit;

namespace Independentsoft.Graph.Tests
{
    // OneDrive drives and drive items through GraphClient against the Graph stand-in.
    public class FilesTests
    {
        private const string UnknownId = "0123456789abcdef0123456789abcdef";

        private static async Task<string> ReadAll(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                return await reader.ReadToEndAsync();
            }
        }

        [Fact]
        public async Task DrivesListedAndRead()
        {
            GraphClient client = Service.SignedIn();

            Drive mine = await client.GetMyDrive();
            Drive byId = await client.GetDrive(mine.Id);
            Drive alex = await client.GetDrive(new UserId("alex@contoso.com"));
            Group sales = await client.CreateGroup(new Group { DisplayName = "Sales", MailNickname = "sales", SecurityEnabled = true });
            GetDrivesResponse drives = await client.GetDrives();

            Assert.Equal("OneDrive", mine.Name);
            Assert.Equal("Adele", mine.Owner.User.DisplayName);
            Assert.Equal(mine.Id, byId.Id);
            Assert.Equal(mine.Id, (await client.GetDrive()).Id);
            Assert.NotEqual(mine.Id, alex.Id);
            Assert.NotEqual(mine.Id, (await client.GetDrive(new GroupId(sales.Id))).Id);
            Assert.Equal(mine.Id, drives.Drives.Single().Id);
            Assert.Equal(mine.Id, (await client.GetMyDrives()).Single().Id);
            Assert.Equal("Adele", Assert.IsType<Drive>((await client.GetMyDrives()).Single()).Owner.User.DisplayName);
            Assert.Equal("itemNotFound", (await Assert.ThrowsAsync<GraphException>(() => client.GetDrive(UnknownId))).Code);
        }

        [Fact]
        public async Task RootAndSpecialFolders()
        {
            GraphClient client = Service.SignedIn();
            Drive drive = await client.GetMyDrive();

            DriveItem root = await client.GetDriveRoot();
            DriveItem documents = await client.GetDriveFolder(StandardDriveFolder.Documents);
            await client.UploadDriveItem("Documents/notes.txt", Encoding.UTF8.GetBytes("notes"));

            Assert.NotNull(root.RootProperties);
            Assert.Equal(root.Id, (await client.GetDriveRoot(drive.Id)).Id);
            Assert.Equal(root.Id, (await client.GetDriveRoot(new DriveId(drive.Id))).Id);
            Assert.Equal(StandardDriveFolder.Documents, documents.StandardFolder);
            Assert.Equal(root.Id, documents.ParentReference.Id);
            Assert.Equal(documents.Id, (await client.GetStandardDriveFolder(StandardDriveFolder.Documents)).Id);
            Assert.Equal("notes.txt", (await client.GetDriveFolderAsync(StandardDriveFolder.Documents)).Single().Name);
            Assert.Equal("notes.txt", (await client.GetDriveItems(StandardDriveFolder.Documents)).Single().Name);
        }

        [Fact]
        public async Task FolderCreatedItemsListedAndRead()
        {
            GraphClient client = Service.SignedIn();
            Drive drive = await client.GetMyDrive();

            DriveItem folder = await client.CreateDriveItem(drive.Id, new DriveItem { Name = "Projects", FolderProperties = new FolderProperties() });
            DriveItem file = await client.CreateDriveItem(drive.Id, "plan.txt", Encoding.UTF8.GetBytes("plan"));
            DriveItem inner = await client.UploadDriveItem("Projects/inner.txt", Encoding.UTF8.GetBytes("inner"));

            Assert.NotNull(folder.FolderProperties);
            Assert.Equal(new[] { "Projects", "plan.txt" }, (await client.GetDriveItems()).DriveItems.Select(i => i.Name));
            Assert.Equal(inner.Id, (await client.GetDriveItems(folder.Id)).DriveItems.Single().Id);
            Assert.Equal(folder.Id, inner.ParentReference.Id);
            Assert.Equal(4, (await client.GetDriveItem(file.Id)).Size);
            Assert.Equal("itemNotFound", (await Assert.ThrowsAsync<GraphException>(() => client.GetDriveItem(UnknownId))).Code);
        }

        [Fact]
        public async Task StandardFolderCreatedInRootAndRootChildrenListed()
        {
            GraphClient client = Service.SignedIn();

            DriveItem documents = await client.CreateFolderAsync(StandardDriveFolder.Documents);

            Assert.NotNull(documents.FolderProperties);
            Assert.Equal("Documents", (await client.GetChildrenMyDrive()).Single().Name);
        }

        [Fact]
        public async Task SmallFileUploadedAndDownloaded()
        {
            GraphClient client = Service.SignedIn();
            byte[] content = Encoding.UTF8.GetBytes("Quarterly report");

            DriveItem item = await client.UploadDriveItem("Reports/q1.txt", content);

            Assert.Equal(content.Length, item.Size);
            Assert.Equal("Quarterly report", await ReadAll(await client.GetDriveItemAsStream(item.Id)));
            Assert.Equal("Quarterly report", await ReadAll(await client.GetDriveItemContent(new UserId(), item.Id)));
            Assert.Equal(content, await client.GetDriveItemAsByteArray(item.Id));
            Assert.Equal("rter", Encoding.UTF8.GetString(await client.GetDriveItemAsByteArray(item.Id, 3, 6)));
        }

        [Fact]
        public async Task LargeFileThroughUploadSessionInRanges()
        {
            GraphClient client = Service.SignedIn();
            byte[] content = Enumerable.Range(0, 300000).Select(i => (byte)(i * 7)).ToArray();

            UploadSession session = await client.CreateUploadSession("Backups/archive.bin");
            DriveItem item = await client.UploadChunkedAsync(session, new MemoryStream(content), 65536);
            Assert.NotNull(client.OAuthToken);
            Assert.Equal("itemNotFound", (await Assert.ThrowsAsync<GraphException>(() => client.UploadChunkedAsync(session, new MemoryStream(content), 65536))).Code);

            Assert.Equal("0", session.NextExpectedRanges.Single().ToString());
            Assert.Equal("archive.bin", item.Name);
            Assert.Equal(content.Length, item.Size);
            Assert.Equal(content, await client.GetDriveItemAsByteArray(item.Id));

            Assert.NotNull(await client.GetCreateUploadSessionAsync("Backups/other.bin", new UserId()));
            UploadSession again = await client.CreateUploadSession("Backups/archive.bin");
            Assert.Equal(item.Id, (await client.UploadDriveItem(again, new byte[] { 1, 2, 3 })).Id);
            Assert.Equal(new byte[] { 1, 2, 3 }, await client.GetDriveItemAsByteArray(item.Id));
        }

        [Fact]
        public async Task CopyMoveDeleteSearch()
        {
            GraphService.GraphServiceHandler service = Service.Create();
            GraphClient client = Service.SignedIn(service);
            Drive drive = await client.GetMyDrive();
            DriveItem source = await client.UploadDriveItem("Inbox/budget.xlsx", Encoding.UTF8.GetBytes("budget"));
            DriveItem archive = await client.CreateDriveItem(drive.Id, new DriveItem { Name = "Archive", FolderProperties = new FolderProperties() });

            AsyncJobStatus status = await client.GetStatusReport(await client.CopyDriveItem(drive.Id, source.Id, new ItemReference { Id = archive.Id }));
            DriveItem copy = (await client.GetDriveItems(archive.Id)).DriveItems.Single();
            Assert.Equal(JobStatus.Completed, status.Status);
            Assert.Equal(copy.Id, status.ResourceId);
            Assert.Equal("budget.xlsx", copy.Name);
            Assert.NotEqual(source.Id, copy.Id);
            Assert.Equal(Encoding.UTF8.GetBytes("budget"), await client.GetDriveItemAsByteArray(copy.Id));

            DriveItem moved = await client.MoveDriveItem(copy.Id, "budget-2024.xlsx", new ItemReference { Id = source.ParentReference.Id });
            Assert.Equal("budget-2024.xlsx", moved.Name);
            Assert.Empty((await client.GetDriveItems(archive.Id)).DriveItems);
            Assert.Equal(2, (await client.GetDriveItems(source.ParentReference.Id)).DriveItems.Count);

            Assert.Equal(new[] { "budget.xlsx", "budget-2024.xlsx" }, (await client.SearchDriveItems("budget")).DriveItems.Select(i => i.Name));
            await client.UploadDriveItem("Inbox/Sales forecast.xlsx", Encoding.UTF8.GetBytes("forecast"));
            await client.UploadDriveItem("Inbox/Sales & Marketing.xlsx", Encoding.UTF8.GetBytes("plan"));
            Assert.Equal("Sales & Marketing.xlsx", (await client.SearchDriveItems("Sales & Marketing")).DriveItems.Single().Name);

            await client.DeleteDriveItem(moved.Id, new UserId());
            Assert.Equal("itemNotFound", (await Assert.ThrowsAsync<GraphException>(() => client.GetDriveItem(moved.Id))).Code);
            Assert.Equal("budget.xlsx", (await client.SearchDriveItems("budget")).DriveItems.Single().Name);

            GraphClient alex = new GraphClient(service) { ClientId = Service.ClientId, Tenant = Service.Tenant, Username = "alex@contoso.com", Password = "Alex-Pass2" };
            DriveItem plan = await alex.UploadDriveItem("plan.txt", Encoding.UTF8.GetBytes("plan"));
            string monitor = await client.CopyDriveItem((await alex.GetMyDrive()).Id, plan.Id, new ItemReference { DriveId = drive.Id, Id = archive.Id });
            Assert.Equal("plan.txt", (await client.GetDriveItem((await client.GetStatusReport(monitor)).ResourceId)).Name);
        }

        [Fact]
        public async Task ChangesWithDeltaLinkFollowed()
        {
            GraphClient client = Service.SignedIn();
            DriveItem first = await client.UploadDriveItem("first.txt", Encoding.UTF8.GetBytes("1"));

            DriveItemChanges all = await client.GetDriveItemChanges();
            DriveItem second = await client.UploadDriveItem("second.txt", Encoding.UTF8.GetBytes("2"));
            await client.DeleteDriveItem(first.Id, new UserId());
            DriveItemChanges changes = await client.GetDriveItemChanges(all.DeltaLink);

            Assert.Contains(all.DriveItems, i => i.Id == first.Id);
            Assert.Null(all.NextLink);
            Assert.Equal(new[] { second.Id, first.Id }, changes.DriveItems.Select(i => i.Id));
            Assert.Empty((await client.GetDriveItemChanges(changes.DeltaLink)).DriveItems);
        }

        [Fact]
        public async Task VersionsListedReadRestored()
        {
            GraphClient client = Service.SignedIn();
            DriveItem item = await client.UploadDriveItem("draft.txt", Encoding.UTF8.GetBytes("first draft"));
            await client.UploadDriveItem("draft.txt", Encoding.UTF8.GetBytes("second"));

            var versions = await client.GetDriveItemVersions(item.Id);
            DriveItemVersion first = await client.GetDriveItemVersion(item.Id, versions[0].Id);
            await client.RestoreDriveItemVersion(first.Id, item.Id);

            Assert.Equal(new long[] { 11, 6 }, versions.Select(v => v.Size));
            Assert.Equal(11, first.Size);
            Assert.Equal("first draft", Encoding.UTF8.GetString(await client.GetDriveItemAsByteArray(item.Id)));
            Assert.Equal(3, (await client.GetDriveItemVersions(item.Id)).Count);
            Assert.Equal("itemNotFound", (await Assert.ThrowsAsync<GraphException>(() => client.GetDriveItemVersion(item.Id, UnknownId))).Code);
        }

        [Fact]
        public async Task CheckOutAndCheckIn()
        {
            GraphClient client = Service.SignedIn();
            DriveItem item = await client.UploadDriveItem("contract.docx", Encoding.UTF8.GetBytes("terms"));

            await client.CheckOutDriveItem(item.Id);
            Assert.Equal(PublicationLevel.Checkout, (await client.GetDriveItem(item.Id)).PublicationProperties.Level);

            await client.CheckInDriveItem(item.Id, new UserId());
            Assert.Equal(PublicationLevel.Published, (await client.GetDriveItem(item.Id)).PublicationProperties.Level);
        }

        [Fact]
        public async Task SharingLinkAndPermissions()
        {
            GraphClient client = Service.SignedIn();
            DriveItem item = await client.UploadDriveItem("slides.pptx", Encoding.UTF8.GetBytes("slides"));

            SharingPermission link = await client.CreateSharingLink(new SharingLink { Type = SharingLinkType.Edit, Scope = SharingLinkScope.Organization }, item.Id);
            SharingPermission read = await client.GetSharingPermission(item.Id, link.Id);

            Assert.Equal(SharingLinkType.Edit, link.Link.Type);
            Assert.Equal(SharingLinkScope.Organization, read.Link.Scope);
            Assert.Equal(link.Link.WebUrl, read.Link.WebUrl);
            Assert.Equal(PermissionType.Write, read.Roles.Single());
            Assert.Equal(link.Id, (await client.GetSharingPermissions(item.Id)).Single().Id);

            await client.DeleteSharingPermission(item.Id, link.Id);
            Assert.Empty(await client.GetSharingPermissions(item.Id));
            Assert.Equal("itemNotFound", (await Assert.ThrowsAsync<GraphException>(() => client.GetSharingPermission(item.Id, link.Id))).Code);
        }

        [Fact]
        public async Task SharingPermissionCreatedAndPermissionsListed()
        {
            GraphClient client = Service.SignedIn();
            DriveItem item = await client.UploadDriveItem("memo.docx", Encoding.UTF8.GetBytes("memo"));

            SharingPermission link = await client.CreateSharingPermissionAsync(new SharingLink { Type = SharingLinkType.View, Scope = SharingLinkScope.Anonymous }, item.Id);

            Assert.Equal(SharingLinkType.View, link.Link.Type);
            Permission listed = (await client.GetPermissionsAsync(new UserId(), item.Id)).Single();
            Assert.Equal(link.Id, listed.Id);
            Assert.Equal(PermissionType.Read, listed.Roles.Single());
        }

        [Fact]
        public async Task SharingInvitationSent()
        {
            GraphService.GraphServiceHandler service = Service.Create();
            GraphClient client = Service.SignedIn(service);
            DriveItem item = await client.UploadDriveItem("Documents/budget.xlsx", Encoding.UTF8.GetBytes("budget"));
            SharingInvitationMessage invitation = new SharingInvitationMessage { Message = "Please review", RequireSignIn = true, SendInvitation = true };
            invitation.Recipients.Add(new DriveRecipient { Email = "alex@contoso.com" });
            invitation.Roles.Add(SharingInvitationRole.Write);

            await client.SendSharingInvitation(invitation, "Documents/budget.xlsx");

            SharingPermission granted = (await client.GetSharingPermissions(item.Id)).Single();
            Assert.Equal(PermissionType.Write, granted.Roles.Single());
            Assert.Equal("alex@contoso.com", granted.Invitation.Email);
            GraphClient alex = new GraphClient(service) { ClientId = Service.ClientId, Tenant = Service.Tenant, Username = "alex@contoso.com", Password = "Alex-Pass2" };
            Assert.Equal(item.Id, (await alex.GetSharedDriveItems()).Single().Id);
        }

        [Fact]
        public async Task FollowedAndUnfollowed()
        {
            GraphClient client = Service.SignedIn();
            DriveItem plan = await client.UploadDriveItem("plan.docx", Encoding.UTF8.GetBytes("plan"));
            DriveItem notes = await client.UploadDriveItem("notes.txt", Encoding.UTF8.GetBytes("notes"));

            Assert.Equal("plan.docx", (await client.FollowDriveItem(plan.Id)).Name);
            await client.FollowDriveItem(notes.Id, false, null, null, null);
            Assert.Equal(new[] { "notes.txt", "plan.docx" }, (await client.GetFollowedDriveItems()).Select(i => i.Name).OrderBy(n => n));

            await client.UnfollowDriveItem(plan.Id);
            Assert.Equal(notes.Id, (await client.GetFollowedDriveItems()).Single().Id);
        }
    }
}
