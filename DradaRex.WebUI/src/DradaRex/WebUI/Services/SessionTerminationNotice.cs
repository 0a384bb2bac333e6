/*
 * Defines a value-equal record pairing a session key with a reason.
 */
namespace DradaRex.WebUI.Services;

public sealed record SessionTerminationNotice(string SessionKey, string Reason);
