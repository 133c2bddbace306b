/// <summary>
/// The result panel that holds the win and failure screens.
/// </summary>
public class UIGameResult : UPanelBase<UIGameResult>
{
}
