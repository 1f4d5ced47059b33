using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GraphService;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Sites;
using Xunit;

namespace Independentsoft.Graph.Tests
{
    public class SitesTests
    {
        private const string UnknownId = "0123456789abcdef0123456789abcdef";

        [Fact]
        public async Task SitesListedSearchedAndRead()
        {
            GraphServiceHandler service = Service.Create();
            string marketing = service.AddSite("marketing", "Marketing");
            service.AddSite("sales", "Sales");
            GraphClient client = Service.SignedIn(service);

            IList<Site> all = await client.GetRootSites();
            IList<Site> found = await client.GetSites("market");
            Site site = await client.GetSite(marketing);
            Site byResource = await client.GetSite(new SiteId(marketing));

            Assert.Equal(new[] { "Marketing", "Sales" }, all.Select(s => s.DisplayName));
            Assert.Equal(marketing, Assert.Single(found).Id);
            Assert.Equal("https://contoso.sharepoint.com/sites/marketing", site.WebUrl);
            Assert.Equal("contoso.sharepoint.com", site.SiteCollection.Hostname);
            Assert.Equal("Marketing", byResource.DisplayName);
            Assert.Equal(marketing, (await client.GetSite("contoso.sharepoint.com:/sites/marketing")).Id);
            Assert.Equal("https://contoso.sharepoint.com", (await client.GetSite()).WebUrl);
            Assert.Equal("itemNotFound", (await Assert.ThrowsAsync<GraphException>(() => client.GetSite(UnknownId))).Code);
        }

        [Fact]
        public async Task FollowedSitesOfMeAndOfAnotherUser()
        {
            GraphServiceHandler service = Service.Create();
            string marketing = service.AddSite("marketing", "Marketing");
            string sales = service.AddSite("sales", "Sales");
            service.FollowSite("adele@contoso.com", marketing);
            service.FollowSite("alex@contoso.com", sales);
            GraphClient client = Service.SignedIn(service);

            Assert.Equal(marketing, Assert.Single(await client.GetFollowedSites()).Id);
            Assert.Equal("Sales", Assert.Single(await client.GetFollowedSites("alex@contoso.com")).DisplayName);
        }

        [Fact]
        public async Task ListsCreatedWithColumnsListedAndRead()
        {
            GraphServiceHandler service = Service.Create();
            string siteId = service.AddSite("marketing", "Marketing");
            GraphClient client = Service.SignedIn(service);
            List books = new List { DisplayName = "Books", Info = new ListInfo { TemplateType = ListTemplateType.GenericList } };
            books.Columns.Add(new ColumnDefinition { Name = "Author", Column = new TextColumn() });
            books.Columns.Add(new ColumnDefinition { Name = "Notes", Description = "Say \"why\"", Column = new TextColumn() });
            ChoiceColumn genre = new ChoiceColumn();
            genre.Choices.Add("Science fiction");
            genre.Choices.Add("Poetry");
            books.Columns.Add(new ColumnDefinition { Name = "Genre", Column = genre });

            List created = await client.CreateList(books, siteId);
            List tasks = await client.CreateSiteList(null, siteId, new List { DisplayName = "Tasks" });
            IList<List> lists = await client.GetLists(siteId);
            List read = await client.GetList(siteId, created.Id);

            Assert.Equal(new[] { "Books", "Tasks" }, lists.Select(l => l.DisplayName));
            Assert.Equal(tasks.Id, lists[1].Id);
            Assert.Equal("Books", read.DisplayName);
            Assert.Equal(ListTemplateType.GenericList, read.Info.TemplateType);
            Assert.IsType<TextColumn>(Assert.Single(read.Columns, c => c.Name == "Author").Column);
            Assert.Equal("Say \"why\"", Assert.Single(read.Columns, c => c.Name == "Notes").Description);
            Assert.Equal(new[] { "Science fiction", "Poetry" }, ((ChoiceColumn)Assert.Single(read.Columns, c => c.Name == "Genre").Column).Choices);
            Assert.Equal("itemNotFound", (await Assert.ThrowsAsync<GraphException>(() => client.GetList(siteId, UnknownId))).Code);
            Assert.Equal(lists.Select(l => l.Id), (await client.GetLists("contoso.sharepoint.com:/sites/marketing:")).Select(l => l.Id));
        }

        [Fact]
        public async Task ListItemsCreatedWithFieldsListedReadUpdatedAndDeleted()
        {
            GraphServiceHandler service = Service.Create();
            string siteId = service.AddSite("marketing", "Marketing");
            GraphClient client = Service.SignedIn(service);
            string listId = (await client.CreateList(new List { DisplayName = "Books" }, siteId)).Id;
            ListItem first = new ListItem();
            first.Fields.Add(new ListItemField { Name = "Title", Value = "Dune \"1965\"" });
            ListItem second = new ListItem();
            second.Fields.Add(new ListItemField { Name = "Title", Value = "Emma" });

            ListItem created = await client.CreateListItem(first, listId, siteId);
            await client.CreateSiteListItem(listId, siteId, second);
            IList<ListItem> items = await client.GetListItems(listId, siteId);
            service.PageSize = 1;
            Assert.Equal(items.Select(i => i.Id), (await client.GetListItems(listId, siteId)).Select(i => i.Id));
            ListItem read = await client.GetListItem(created.Id, listId, siteId);
            ListItem updated = await client.UpdateListItem(created.Id, listId, siteId, new List<ListItemField> { new ListItemField { Name = "Title", Value = "Dune Messiah" } });
            await client.DeleteListItem(created.Id, listId, siteId);

            Assert.Equal(new[] { "Dune \"1965\"", "Emma" }, items.Select(i => i.Fields.Single(f => f.Name == "Title").Value));
            Assert.Equal("Dune \"1965\"", Assert.Single(read.Fields).Value);
            Assert.Equal("Dune Messiah", Assert.Single(updated.Fields).Value);
            Assert.Equal("Emma", Assert.Single(Assert.Single(await client.GetListItems(listId, siteId)).Fields).Value);
            Assert.Equal("itemNotFound", (await Assert.ThrowsAsync<GraphException>(() => client.GetListItem(created.Id, listId, siteId))).Code);
            Assert.Equal("itemNotFound", (await Assert.ThrowsAsync<GraphException>(() => client.DeleteListItem(created.Id, listId, siteId))).Code);
        }

        [Fact]
        public async Task SitePagesCreatedListedAndWebPartsRead()
        {
            GraphServiceHandler service = Service.Create();
            string siteId = service.AddSite("marketing", "Marketing");
            GraphClient client = Service.SignedIn(service);

            SitePage page = await client.CreateSitePage(new SitePage { Name = "Launch.aspx", Title = "Launch", PageLayout = "article" }, siteId);
            service.AddWebPart(siteId, page.Id, "{\"@odata.type\":\"#microsoft.graph.textWebPart\",\"innerHtml\":\"<p>Launch day</p>\"}");
            service.AddWebPart(siteId, page.Id, "{\"@odata.type\":\"#microsoft.graph.standardWebPart\",\"webPartType\":\"image\",\"data\":{\"title\":\"Banner\",\"dataVersion\":\"1.0\"}}");
            IList<SitePage> pages = await client.GetSitePages(siteId);
            IList<WebPart> webParts = await client.GetSitePageWebParts(siteId, page.Id);

            Assert.Equal("Launch", Assert.Single(pages).Title);
            Assert.Equal(page.Id, pages[0].Id);
            Assert.Equal("<p>Launch day</p>", Assert.IsType<TextWebPart>(webParts[0]).InnerHtml);
            Assert.Equal("Banner", Assert.IsType<StandardWebPart>(webParts[1]).Data.Title);
        }

        [Fact]
        public async Task SitePermissionsListed()
        {
            GraphServiceHandler service = Service.Create();
            string siteId = service.AddSite("marketing", "Marketing");
            service.GrantSitePermission(siteId, "Contoso Publisher", "write");
            GraphClient client = Service.SignedIn(service);

            Permission permission = Assert.Single(await client.GetSitePermissions(siteId));

            Assert.Equal(PermissionType.Write, Assert.Single(permission.Roles));
            Assert.Equal("Contoso Publisher", Assert.Single(permission.GrantedToIdentities).Application.DisplayName);
        }
    }
}
