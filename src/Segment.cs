/// <summary>
/// The road segment a chunk was laid out for.
/// </summary>
public class Segment
{
}
