namespace DradaRex.WebUI.Contracts;

/// <summary>
/// Represents detailed information about a process, including its unique identifier, program name, and window number.
/// </summary>
/// <remarks>Use this class to store or transfer information about a running process, such as when monitoring
/// processes or displaying process details in a user interface. The Pid, Program and WindowNumber properties can be initialized
/// only during object creation.</remarks>
public sealed record class ProcessDetail
{
    public long Pid { get; init; }
    public string Program { get; init; }
    public int WindowNumber { get; init; }

    /// <summary>
    /// Program starts empty rather than null, so an instance built without setting it still holds a
    /// non-nullable string.
    /// </summary>
    public ProcessDetail() => Program = string.Empty;
}
