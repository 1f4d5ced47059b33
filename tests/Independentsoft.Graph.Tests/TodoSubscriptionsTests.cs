using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Independentsoft.Graph.ChangeNotifications;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Todo;
using Xunit;

namespace Independentsoft.Graph.Tests
{
    public class TodoSubscriptionsTests
    {
        [Fact]
        public async Task TodoTaskListsCreatedListedReadRenamedDeleted()
        {
            GraphClient client = Service.SignedIn();

            TodoTaskList groceries = await client.CreateTodoTaskList(new TodoTaskList { DisplayName = "Groceries" });
            TodoTaskList work = await client.CreateTodoTaskList(new TodoTaskList { DisplayName = "Work" }, "adele@contoso.com");
            Assert.NotNull(groceries.Id);

            Assert.Equal(new[] { "Groceries", "Work" }, (await client.GetTodoTaskLists()).Select(l => l.DisplayName));
            Assert.Equal("Work", (await client.GetTodoTaskList(work.Id)).DisplayName);

            groceries.DisplayName = "Shopping";
            Assert.Equal("Shopping", (await client.UpdateTodoTaskList(groceries, new List<string> { "displayName" })).DisplayName);
            Assert.Equal("Shopping", (await client.GetTodoTaskList(groceries.Id)).DisplayName);

            await client.DeleteTodoTaskList(groceries.Id);
            Assert.Equal(new[] { "Work" }, (await client.GetTodoTaskLists()).Select(l => l.DisplayName));
            GraphException e = await Assert.ThrowsAsync<GraphException>(() => client.GetTodoTaskList(groceries.Id));
            Assert.Equal("itemNotFound", e.Code);
        }

        [Fact]
        public async Task TodoTasksCreatedWithStatusAndDueDateListedReadUpdatedDeleted()
        {
            GraphClient client = Service.SignedIn();
            string listId = (await client.CreateTodoTaskList(new TodoTaskList { DisplayName = "Chores" })).Id;
            DateTime due = new DateTime(2027, 3, 1, 17, 0, 0);

            TodoTask report = await client.CreateTodoTask(listId, new TodoTask { Title = "Write report", Status = TodoTaskStatus.InProgress, DueTime = new DateTimeTimeZone(due, "UTC") });
            Assert.Equal(TodoTaskStatus.InProgress, report.Status);
            Assert.Equal(due, report.DueTime.Time);
            await client.CreateTodoTask(listId, new TodoTask { Title = "Water plants" }, "adele@contoso.com");

            Assert.Equal(new[] { "Write report", "Water plants" }, (await client.GetTodoTasks(listId)).Select(t => t.Title));
            TodoTask read = await client.GetTodoTask(listId, report.Id);
            Assert.Equal(TodoTaskStatus.InProgress, read.Status);
            Assert.Equal("UTC", read.DueTime.TimeZoneName);

            read.Status = TodoTaskStatus.Completed;
            Assert.Equal(TodoTaskStatus.Completed, (await client.UpdateTodoTask(listId, read, new List<string> { "status" })).Status);
            TodoTask updated = await client.GetTodoTask(listId, report.Id);
            Assert.Equal(TodoTaskStatus.Completed, updated.Status);
            Assert.Equal("Write report", updated.Title);

            updated.Categories.Add("Work");
            await client.UpdateTodoTask(listId, updated, new List<string> { "categories" });
            Assert.Equal(new[] { "Work" }, (await client.GetTodoTask(listId, report.Id)).Categories);

            await client.DeleteTodoTask(listId, report.Id);
            Assert.Single(await client.GetTodoTasks(listId));
            GraphException e = await Assert.ThrowsAsync<GraphException>(() => client.GetTodoTask(listId, report.Id));
            Assert.Equal("itemNotFound", e.Code);
        }

        [Fact]
        public async Task SubscriptionsCreatedListedReadRenewedDeleted()
        {
            GraphClient client = Service.SignedIn();
            DateTime expires = new DateTime(2027, 1, 10, 12, 30, 0);

            Subscription tasks = await client.CreateSubscription(new Subscription { ChangeTypes = { ChangeType.Created, ChangeType.Updated }, NotificationUrl = "https://contoso.example/notify", Resource = "me/todo/lists/chores/tasks", ClientState = "secret", ExpirationTime = expires });
            Subscription mail = await client.CreateSubscriptionAsync(new Subscription { ChangeTypes = { ChangeType.Created }, NotificationUrl = "https://contoso.example/notify", Resource = "me/messages", ExpirationTime = expires });
            Assert.NotNull(tasks.Id);
            Assert.Equal(new[] { ChangeType.Created, ChangeType.Updated }, tasks.ChangeTypes);

            Assert.Equal(new[] { tasks.Id, mail.Id }, (await client.GetSubscriptions()).Select(s => s.Id));
            Assert.Equal(new[] { tasks.Id }, (await client.GetSubscriptions(new Query { Top = 1 })).Select(s => s.Id));
            Assert.Equal(2, (await client.GetChangeNotificationsSubscriptionsAsync(null)).Count);

            Subscription read = await client.GetSubscription(tasks.Id);
            Assert.Equal("me/todo/lists/chores/tasks", read.Resource);
            Assert.Equal("secret", read.ClientState);
            Assert.Equal(expires, read.ExpirationTime);

            read.ExpirationTime = expires.AddDays(2);
            Assert.Equal(expires.AddDays(2), (await client.UpdateSubscription(read)).ExpirationTime);
            Assert.Equal(expires.AddDays(2), (await client.GetSubscription(tasks.Id)).ExpirationTime);

            await client.DeleteSubscription(mail.Id);
            Assert.Single(await client.GetSubscriptions());
            GraphException e = await Assert.ThrowsAsync<GraphException>(() => client.GetSubscription(mail.Id));
            Assert.Equal("itemNotFound", e.Code);
        }

        [Fact]
        public async Task ChangeNotificationsPostedToTheSubscriberParsed()
        {
            GraphClient client = Service.SignedIn();
            string listId = (await client.CreateTodoTaskList(new TodoTaskList { DisplayName = "Chores" })).Id;
            Subscription subscription = await client.CreateSubscription(new Subscription { ChangeTypes = { ChangeType.Created }, NotificationUrl = "https://contoso.example/notify", LifecycleNotificationUrl = "https://contoso.example/lifecycle", Resource = "me/todo/lists/" + listId + "/tasks", ClientState = "secret", IncludeResourceData = true, ExpirationTime = new DateTime(2027, 1, 10, 12, 30, 0) });
            TodoTask task = await client.CreateTodoTask(listId, new TodoTask { Title = "Water plants" });

            // What the service posts to the notification URL when the task is created, and to the lifecycle URL before the subscription lapses.
            ChangeNotification created = new ChangeNotification($$$"""
                {"value":[{"id":"lsgTZMr9KwAAA","subscriptionId":"{{{subscription.Id}}}","subscriptionExpirationDateTime":"2027-01-10T12:30:00Z","clientState":"secret","changeType":"created",
                "resource":"Users/adele/todo/lists/{{{listId}}}/tasks/{{{task.Id}}}","tenantId":"84bd8158-6d4d-4958-8b9f-9d6445542f95",
                "resourceData":{"@odata.type":"#Microsoft.Graph.todoTask","@odata.id":"Users/adele/todo/lists/{{{listId}}}/tasks/{{{task.Id}}}","@odata.etag":"W/\"1\"","id":"{{{task.Id}}}"},
                "encryptedContent":{"data":"ZW5jcnlwdGVk","dataSignature":"c2lnbmF0dXJl","dataKey":"a2V5","encryptionCertificateId":"cert-1","encryptionCertificateThumbprint":"0A1B2C"}}]}
                """);
            ChangeNotification lifecycle = new ChangeNotification($$$"""{"value":[{"subscriptionId":"{{{subscription.Id}}}","subscriptionExpirationDateTime":"2027-01-10T12:30:00Z","tenantId":"84bd8158-6d4d-4958-8b9f-9d6445542f95","clientState":"secret","lifecycleEvent":"reauthorizationRequired"}]}""");

            Assert.Equal(subscription.Id, created.SubscriptionId);
            Assert.Equal("secret", created.ClientState);
            Assert.Equal(new[] { ChangeType.Created }, created.ChangeTypes);
            Assert.EndsWith("/tasks/" + task.Id, created.Resource);
            Assert.Equal(task.Id, created.ResourceData.Id);
            Assert.Equal("#Microsoft.Graph.todoTask", created.ResourceData.ODataType);
            Assert.Equal("W/\"1\"", created.ResourceData.ODataEtag);
            Assert.Equal("c2lnbmF0dXJl", created.EncryptedContent.DataSignature);
            Assert.Equal("cert-1", created.EncryptedContent.EncryptionCertificateId);
            Assert.Equal(new DateTime(2027, 1, 10, 12, 30, 0), created.SubscriptionExpirationTime.ToUniversalTime());
            Assert.Equal(LifecycleEventType.None, created.LifecycleEvent);

            Assert.Equal(LifecycleEventType.ReauthorizationRequired, lifecycle.LifecycleEvent);
            Assert.Equal(subscription.Id, lifecycle.SubscriptionId);
            Assert.Empty(lifecycle.ChangeTypes);

            ChangeNotification batch = new ChangeNotification("{\"value\":[{\"id\":\"a\",\"changeType\":\"created\",\"resourceData\":{\"id\":\"1\"}},{\"id\":\"b\",\"lifecycleEvent\":\"reauthorizationRequired\"}]}");
            Assert.Null(batch.ResourceData);
            Assert.Empty(batch.ChangeTypes);
        }
    }
}
