/// <summary>
/// The obstacle set a group belongs to.
/// </summary>
public class Obstacles
{

}
