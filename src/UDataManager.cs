/// <summary>
/// The table manager as the files without "using UTools" name it.
/// </summary>
public class UDataManager : UTools.UDataManager
{
}
