namespace Independentsoft.Graph.Todo
{
    public enum StandardTodoTaskListName
    {
        FlaggedEmailList,
        TasksList,
        UnknownFutureValue,
        UserCreatedList
    }
}
