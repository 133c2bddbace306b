/// <summary>
/// Maps a record to the type id saved in DataObject.type, and a type id back to a new record.
/// </summary>
public interface IDataSerializableFactory
{
    int GetSerializableType(IDataSerializable data);

    IDataSerializable GetInstance(int type);
}
