/// <summary>
/// Callback delegate types taking strings, nothing, a PayItem, or a PayItem plus a success flag.
/// </summary>
public delegate void EventResult(params string[] strs);

public delegate void EventResultNoParam();

public delegate void EventResultWithPayItem(PayItem payItem);

public delegate void EventResultWithPayItemResult(PayItem payItem, bool success);
