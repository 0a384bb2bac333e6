namespace MiriLor.Provisioning.Contracts;

/// <summary>One bounded step of database provisioning.</summary>
/// <remarks>
/// <para>
/// This shape - a fixed sequence of individually reported steps, each probing before it
/// acts, outcomes carried as data rather than exceptions - already exists in the new
/// company wizard (<c>CompanyWizardStep[]</c>) and the extension's update planner
/// (<c>PlannedStep[]</c>). The Service deliberately does not reuse those .NET Framework
/// types.
/// </para>
/// <para>
/// The declaration order is the execution order.
/// </para>
/// </remarks>
public enum ProvisioningStep
{
    /// <summary>Drop the database. Runs only for a Recreate.</summary>
    Drop,

    /// <summary>Create the SQL Server database.</summary>
    Cluster,

    /// <summary>Create the file share and Blob container directories.</summary>
    Directories,

    /// <summary>Apply the idempotent structural T-SQL scripts.</summary>
    Schema,

    /// <summary>Apply the version-ordered, history-tracked migration ledger.</summary>
    Migrations,

    /// <summary>Apply reference data.</summary>
    Seed,

    /// <summary>Create companies: the local tenant and every site tenant.</summary>
    Provisioning,

    /// <summary>Register the extension's tenant and step completion.</summary>
    Registration,
}

/// <summary>How far a step progressed, as observed before and after it ran.</summary>
public enum StepState
{
    /// <summary>The step found nothing there.</summary>
    Missing,

    /// <summary>The step found something and stopped because it could not finish.</summary>
    Incomplete,

    /// <summary>The step is complete.</summary>
    Complete,

    /// <summary>Not applicable this run - the database was already provisioned.</summary>
    Skipped,

    /// <summary>The step ran and reported failure.</summary>
    Failed,
}

/// <summary>
/// The outcome of one step: its state before and after, and a one-line message.
/// </summary>
/// <remarks>
/// Carrying the before and after states - not just a success flag - is what lets a failed
/// run be resumed without each step re-deriving where things stood.
/// </remarks>
public sealed record StepOutcome
{
    /// <summary>Gets the step.</summary>
    public required ProvisioningStep Step { get; init; }

    /// <summary>Gets the state observed before the step ran.</summary>
    public StepState Before { get; init; }

    /// <summary>Gets the state observed after the step finished.</summary>
    public required StepState After { get; init; }

    /// <summary>Gets the one-line result message.</summary>
    public required string Message { get; init; }

    /// <summary>Gets how long the step ran.</summary>
    public TimeSpan Duration { get; init; }
}

/// <summary>One step's observed state, as a reader sees it, with a one-line detail.</summary>
public sealed record StepStatus(ProvisioningStep Step, StepState State, string Detail);
