/// <summary>
/// Storage for what DataObject.FromBytes reads. Objects come from one DataObjectPool and stay
/// valid until ReturnAll, which whoever finishes a load calls.
/// </summary>
public static class DataSerializerPool
{
    static DataObjectPool pool = new DataObjectPool();

    public static DataObject GetDataObject()
    {
        return pool.GetNew();
    }

    public static int[] GetIntArray(int count)
    {
        return new int[count];
    }

    public static float[] GetFloatArray(int count)
    {
        return new float[count];
    }

    public static string[] GetStringArray(int count)
    {
        return new string[count];
    }

    public static DataObject[] GetDataObjectArray(int count)
    {
        return new DataObject[count];
    }

    public static void ReturnAll()
    {
        pool.ReturnAllAllocatedObjects();
    }
}
