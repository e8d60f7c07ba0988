/// <summary>
/// A callback with nothing to report.
/// </summary>
public delegate void OnCallback();

/// <summary>
/// A callback that reports an index, such as a button's id.
/// </summary>
public delegate void OnCallbackIndex(int _index);
