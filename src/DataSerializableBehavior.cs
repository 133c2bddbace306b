using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// A scene object that stands for one record. The record is kept encoded (DataObject bytes),
/// since the engine does not save interface fields, and is decoded again when it is gone.
/// </summary>
public abstract class DataSerializableBehavior : MonoBehaviour
{
    [HideInInspector]
    public byte[] encodedData;

    [HideInInspector]
    public CustomDataSerializableBehavior lastCustomDataSerializableBehavior;

    public abstract IDataSerializableFactory GetFactory();

    public abstract IDataSerializable GetDataSerializable();

    public abstract void SetDataSerializable(IDataSerializable dataSerializable);

    public virtual void Update()
    {
        lastCustomDataSerializableBehavior = GetComponent<CustomDataSerializableBehavior>();
    }

    public byte[] SaveEncodedData()
    {
        IDataSerializable data = GetDataSerializable();
        IDataSerializableFactory factory = GetFactory();
        if (data == null || factory == null)
            return null;
        return DataObject.ToBytes(DataSerializer.Write(data, factory));
    }

    /// <summary>
    /// Decodes the record from encodedData when the object holds none (e.g. after a reload).
    /// </summary>
    public void Init()
    {
        if (GetDataSerializable() != null || encodedData == null || encodedData.Length == 0 || GetFactory() == null)
            return;
        DataObject obj = DataObject.FromBytes(encodedData);
        if (obj != null)
            SetDataSerializable(DataSerializer.Read(obj, GetFactory()));
        DataSerializerPool.ReturnAll();
    }

    /// <summary>
    /// Each nested record field that is not edited inline gets its own child proxy; an array of
    /// them gets a child holding one proxy per element.
    /// </summary>
    public void CreateProxyGameObjects()
    {
        IDataSerializable data = GetDataSerializable();
        foreach (FieldInfo field in data.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            DataSerializable att = (DataSerializable)Attribute.GetCustomAttribute(field, typeof(DataSerializable));
            object value = field.GetValue(data);
            if (att == null || att.factory == null || att.inlineEditing || value == null)
                continue;
            IDataSerializableFactory factory = (IDataSerializableFactory)Activator.CreateInstance(att.factory);
            if (value is Array array)
            {
                GameObject arrayObj = new GameObject(field.Name);
                arrayObj.transform.parent = transform;
                arrayObj.AddComponent<DataSerializableArrayBehavior>();
                for (int i = 0; i < array.Length; i++)
                    if (array.GetValue(i) != null)
                        DataSerializableProxyBehavior.CreateDataSerializableProxy(arrayObj.transform, (IDataSerializable)array.GetValue(i), factory, i);
            }
            else
                DataSerializableProxyBehavior.CreateDataSerializableProxy(transform, (IDataSerializable)value, factory, field.Name);
        }
    }

    /// <summary>The record's public field of that name and type, or null.</summary>
    public FieldInfo GetField(string name, Type type)
    {
        IDataSerializable data = GetDataSerializable();
        FieldInfo field = data == null ? null : data.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public);
        return field != null && field.FieldType == type ? field : null;
    }
}
