using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// One object for both directions. Writing puts each value into the DataObject under its key;
/// reading overwrites a field only when its key is there, so a record keeps its defaults for
/// missing keys. Vectors, quaternions and vector arrays are float arrays, bools and enums ints, a
/// Color32 one packed int. Nested records are child objects whose type is the factory's id.
/// </summary>
public class DataSerializer
{
    DataObject dataObject;
    bool isWriting;

    public DataSerializer(DataObject dataObject, bool isWriting)
    {
        this.dataObject = dataObject;
        this.isWriting = isWriting;
    }

    /// <summary>A new DataObject holding the record, typed by the factory.</summary>
    public static DataObject Write(IDataSerializable data, IDataSerializableFactory factory)
    {
        DataObject obj = new DataObject();
        obj.type = factory.GetSerializableType(data);
        data.Serialize(new DataSerializer(obj, true));
        return obj;
    }

    /// <summary>A new record of the object's type, filled from it.</summary>
    public static IDataSerializable Read(DataObject obj, IDataSerializableFactory factory)
    {
        IDataSerializable data = factory.GetInstance(obj.type);
        data.Serialize(new DataSerializer(obj, false));
        return data;
    }

    public void Serialize(string key, ref int value)
    {
        if (isWriting) dataObject.SetInt(key, value);
        else value = dataObject.GetInt(key, value);
    }

    public void Serialize(string key, ref float value)
    {
        if (isWriting) dataObject.SetFloat(key, value);
        else value = dataObject.GetFloat(key, value);
    }

    public void Serialize(string key, ref string value)
    {
        if (isWriting) dataObject.SetString(key, value);
        else value = dataObject.GetString(key, value);
    }

    public void Serialize(string key, ref bool value)
    {
        if (isWriting) dataObject.SetInt(key, value ? 1 : 0);
        else value = dataObject.GetInt(key, value ? 1 : 0) != 0;
    }

    public void Serialize<T>(string key, ref T value) where T : struct, Enum
    {
        if (isWriting) dataObject.SetInt(key, Convert.ToInt32(value));
        else value = (T)Enum.ToObject(typeof(T), dataObject.GetInt(key, Convert.ToInt32(value)));
    }

    public void Serialize(string key, ref Color32 value)
    {
        int c = value.r << 24 | value.g << 16 | value.b << 8 | value.a;
        if (isWriting) dataObject.SetInt(key, c);
        else
        {
            c = dataObject.GetInt(key, c);
            value = new Color32((byte)(c >> 24), (byte)(c >> 16), (byte)(c >> 8), (byte)c);
        }
    }

    public void Serialize(string key, ref Vector2 value)
    {
        float[] f = Floats(key, 2, value.x, value.y);
        if (f != null) value = new Vector2(f[0], f[1]);
    }

    public void Serialize(string key, ref Vector3 value)
    {
        float[] f = Floats(key, 3, value.x, value.y, value.z);
        if (f != null) value = new Vector3(f[0], f[1], f[2]);
    }

    public void Serialize(string key, ref Quaternion value)
    {
        float[] f = Floats(key, 4, value.x, value.y, value.z, value.w);
        if (f != null) value = new Quaternion(f[0], f[1], f[2], f[3]);
    }

    public void Serialize(string key, ref Vector4 value)
    {
        float[] f = Floats(key, 4, value.x, value.y, value.z, value.w);
        if (f != null) value = new Vector4(f[0], f[1], f[2], f[3]);
    }

    public void Serialize(string key, ref Vector3[] value)
    {
        value = Flat(key, value, 3, v => new[] { v.x, v.y, v.z }, (f, i) => new Vector3(f[i], f[i + 1], f[i + 2]));
    }

    public void Serialize(string key, ref Quaternion[] value)
    {
        value = Flat(key, value, 4, q => new[] { q.x, q.y, q.z, q.w }, (f, i) => new Quaternion(f[i], f[i + 1], f[i + 2], f[i + 3]));
    }

    public void Serialize(string key, ref float[] value)
    {
        if (isWriting) { if (value != null) dataObject.SetFloatArray(key, value); }
        else value = dataObject.GetFloatArray(key, value);
    }

    /// <summary>Null strings are written as empty ones (the binary form has no null string).</summary>
    public void Serialize(string key, ref string[] value)
    {
        if (isWriting) { if (value != null) dataObject.SetStringArray(key, Array.ConvertAll(value, v => v ?? "")); }
        else value = dataObject.GetStringArray(key, value);
    }

    public void Serialize(string key, ref Vector2[] value)
    {
        value = Flat(key, value, 2, v => new[] { v.x, v.y }, (f, i) => new Vector2(f[i], f[i + 1]));
    }

    public void Serialize(string key, ref Vector4[] value)
    {
        value = Flat(key, value, 4, v => new[] { v.x, v.y, v.z, v.w }, (f, i) => new Vector4(f[i], f[i + 1], f[i + 2], f[i + 3]));
    }

    /// <summary>A null record is not written; a read one comes new from the factory.</summary>
    public void Serialize<T>(string key, ref T value, IDataSerializableFactory factory) where T : IDataSerializable
    {
        if (isWriting)
        {
            if (value != null) dataObject.SetDataObject(key, Write(value, factory));
            return;
        }
        DataObject obj = dataObject.GetDataObject(key, null);
        if (obj != null) value = (T)Read(obj, factory);
    }

    /// <summary>Null elements are skipped when writing, so the read array holds only the others.</summary>
    public void Serialize<T>(string key, ref T[] value, IDataSerializableFactory factory) where T : IDataSerializable
    {
        if (isWriting)
        {
            if (value == null) return;
            T[] items = Array.FindAll(value, v => v != null);
            dataObject.SetDataObjectArray(key, Array.ConvertAll(items, v => Write(v, factory)));
            return;
        }
        DataObject[] objs = dataObject.GetDataObjectArray(key, null);
        if (objs != null) value = Array.ConvertAll(objs, o => (T)Read(o, factory));
    }

    float[] Floats(string key, int count, params float[] current)
    {
        if (isWriting)
        {
            dataObject.SetFloatArray(key, current);
            return null;
        }
        float[] f = dataObject.GetFloatArray(key, null);
        return f != null && f.Length == count ? f : null;
    }

    /// <summary>The items as one flat float array, stride floats each: written unless null; read back when its length fits, else value stays.</summary>
    T[] Flat<T>(string key, T[] value, int stride, Func<T, float[]> pack, Func<float[], int, T> unpack)
    {
        if (isWriting)
        {
            if (value != null) dataObject.SetFloatArray(key, value.SelectMany(pack).ToArray());
            return value;
        }
        float[] f = dataObject.GetFloatArray(key, null);
        if (f == null || f.Length % stride != 0) return value;
        T[] items = new T[f.Length / stride];
        for (int i = 0; i < items.Length; i++) items[i] = unpack(f, i * stride);
        return items;
    }
}
