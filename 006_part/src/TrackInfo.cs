/// <summary>
/// A lane of the ground (Character.GetMoveDirection).
/// </summary>
public class TrackInfo
{
    public int id;
}
