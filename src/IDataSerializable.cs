/// <summary>
/// A record that writes and reads its fields, by key, through one DataSerializer.
/// </summary>
public interface IDataSerializable
{
    void Serialize(DataSerializer dataSerializer);
}
