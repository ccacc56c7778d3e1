/// <summary>
/// Status numbers of a task, as Task.ChangeStatus takes them.
/// </summary>
public static class TaskState
{
	public const int working = 1;
}
