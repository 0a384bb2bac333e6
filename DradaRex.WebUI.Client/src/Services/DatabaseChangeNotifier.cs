using System;

namespace DradaRex.WebUI.Client.Services;

/// <summary>
/// Browser-local pub/sub for "the database changed". Subscribers to Changed are
/// notified whenever NotifyChanged is called.
/// </summary>
public sealed class DatabaseChangeNotifier
{
    public event Action? Changed;

    public void NotifyChanged()
    {
        // Does nothing without subscribers; handlers run synchronously on the caller.
        Changed?.Invoke();
    }
}
