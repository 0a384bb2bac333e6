/*
 * Carries a single BroadwayLink string to a view.
 */
namespace DradaRex.WebUI.Models;

public class IFrameModel
{
    public string BroadwayLink { get; set; } = "";
}
