/*
 * Attaches an IDataSerializable value and its factory to a GameObject, so data items can be edited
 * as scene objects. CreateDataSerializableProxy builds the GameObject, copies any position, scale
 * and rotation fields from the data into its local transform, stores the data and factory, encodes
 * the data and creates child proxies. GetFactory rebuilds the factory from its stored type name
 * when the reference is null. In Update, transform parts that the data or the custom behaviour
 * does not use are snapped back to their defaults.
 */
using System;
using UnityEngine;
using System.Reflection;
using System.Security.Cryptography;


/// <summary>
/// Update therefore also runs in the editor, so the transform resets below apply while editing.
/// </summary>
[ExecuteInEditMode]
public class DataSerializableProxyBehavior : DataSerializableBehavior
{
    /// <summary>
    /// Full type name of the factory, kept so GetFactory can recreate the factory when the factory
    /// field is null.
    /// </summary>
    [HideInInspector]
    public string factoryReflectionType = "";

    [HideInInspector]
    public IDataSerializableFactory factory;

    [HideInInspector]
    public IDataSerializable dataSerializable;

    public override IDataSerializableFactory GetFactory()
    {
        // Lazily recreates the factory with its parameterless constructor; if the name resolves to
        // no type, null is returned.
        if(factory == null && !string.IsNullOrEmpty(factoryReflectionType))
        {
            Type type = Type.GetType(factoryReflectionType);
            if(type != null)
                factory = (IDataSerializableFactory)type.GetConstructor(Type.EmptyTypes).Invoke(null);
        }
        return factory;
    }

    public override IDataSerializable GetDataSerializable()
    {
        return dataSerializable;
    }

    public override void SetDataSerializable(IDataSerializable dataSerializable)
    {
        this.dataSerializable = dataSerializable;
    }

    public bool IsInsideArray()
    {
        // True when the parent holds a DataSerializableArrayBehavior; UpdateName relies on this to
        // decide whether to add an index prefix.
        return transform.parent != null && transform.parent.GetComponent<DataSerializableArrayBehavior>() != null;
    }

    public static DataSerializableProxyBehavior CreateDataSerializableProxy(Transform parentTransform, IDataSerializable data, IDataSerializableFactory factory, int arrayPosition)
    {
        // The array index becomes the object name, such as "3", which UpdateName later parses back
        // as the index.
        return CreateDataSerializableProxy(parentTransform, data, factory, arrayPosition.ToString());
    }

    public static DataSerializableProxyBehavior CreateDataSerializableProxy(Transform parentTransform, IDataSerializable data, IDataSerializableFactory factory, string name)
    {
        GameObject gameObject = new GameObject(name);
        // Fields that are missing from the data fall back to the identity transform.
        Quaternion rot = ReflectionUtils.GetFieldValue(data, "rotation", Quaternion.identity);
        Vector3 pos = ReflectionUtils.GetFieldValue(data, "position", Vector3.zero);
        Vector3 scale = ReflectionUtils.GetFieldValue(data, "scale", Vector3.one);

        // The parent is set first, so the values below are relative to the parent.
        gameObject.transform.parent = parentTransform;
        gameObject.transform.localPosition = pos;
        gameObject.transform.localScale = scale;
        gameObject.transform.localRotation = rot;

        DataSerializableProxyBehavior dataSerializableProxyBehavior = gameObject.AddComponent<DataSerializableProxyBehavior>();
        dataSerializableProxyBehavior.dataSerializable = data;
        dataSerializableProxyBehavior.factory = factory;
        dataSerializableProxyBehavior.factoryReflectionType = factory.GetType().FullName;
        // The encoding is done only after data and factory are assigned, because it draws on them.
        dataSerializableProxyBehavior.encodedData = dataSerializableProxyBehavior.SaveEncodedData();

        dataSerializableProxyBehavior.UpdateName();

        // Child proxies are built only for non-null data.
        if (data != null)
            dataSerializableProxyBehavior.CreateProxyGameObjects();



        if (factory is ObstacleGroupFactory)//为障碍物工厂添加在数据构造后自动执行TransObstacleGroup操作的组件
        {
            ((IGroup)gameObject.AddComponent(GetType("RowingDll.ObstacleGroup"))).TransObstacleGroup();
        }
        else if (factory is BuildGroupFactory)
        {
            ((IGroup)gameObject.AddComponent(GetType("RowingDll.BuildGroup"))).TransBuildGroup();
        }



        return dataSerializableProxyBehavior;
    }

    //获得类型
    public static Type GetType(string TypeName)
    {
        // First tries the normal lookup, then the form "Assembly.Type". For
        // "RowingDll.ObstacleGroup" it loads assembly "RowingDll" and asks it for type
        // "ObstacleGroup".
        Type type = Type.GetType(TypeName);
        if (type != null) return type;
        if (TypeName.Contains("."))
        {
            int index = TypeName.IndexOf('.');
            string mainNameSpace = TypeName.Substring(0, index);

            Assembly assembly = Assembly.Load(mainNameSpace);
            if (assembly == null) return null;
            type = assembly.GetType(TypeName.Substring(index + 1, TypeName.Length - index - 1));
            if (type != null) return type;
        }
        return null;

    }



    public void UpdateName()
    {
        if (IsInsideArray())
        {
            Init();
            string name = gameObject.name;
            // Splits only at the first '-', so "3-A-B" gives "3", and the name becomes "3-" plus
            // the data text. A name with no numeric prefix gets index 0.
            string[] sArray = name.Split(new Char[] { '-' }, 2);
            int index;
            if (!int.TryParse(sArray[0], out index))
                index = 0;
            gameObject.name = index + "-" + (dataSerializable != null ? dataSerializable.ToString() : "null");
        }
    }

    public override void Update()
    {
        base.Update();

        if (GetDataSerializable() != null)
        {
            FieldInfo positionField = GetField("position", typeof(Vector3));
            FieldInfo scaleField = GetField("scale", typeof(Vector3));
            FieldInfo rotationField = GetField("rotation", typeof(Quaternion));

            Transform transform = this.transform;

            // Position is reset to zero only when it is non-zero and one of two cases holds. In
            // the first, the data has no position field and the custom behaviour does not use the
            // transform position. In the second, the data has the field, a custom behaviour
            // exists, and it does not use the transform position.
            if (!((positionField != null || (lastCustomDataSerializableBehavior != null && lastCustomDataSerializableBehavior.UseTransformPosition()) || transform.localPosition == Vector3.zero) &&
                                    (positionField == null || lastCustomDataSerializableBehavior == null || lastCustomDataSerializableBehavior.UseTransformPosition() || transform.localPosition == Vector3.zero)))
            {
                transform.localPosition = Vector3.zero;
            }

            // Same rule as position, applied to scale with default Vector3.one.
            if (!((scaleField != null || (lastCustomDataSerializableBehavior != null && lastCustomDataSerializableBehavior.UseTransformScale()) || transform.localScale == Vector3.one) &&
                                    (scaleField == null || lastCustomDataSerializableBehavior == null || lastCustomDataSerializableBehavior.UseTransformScale() || transform.localScale == Vector3.one)))
            {
                transform.localScale = Vector3.one;
            }

            // Same rule again, applied to rotation with default Quaternion.identity.
            if (!((rotationField != null || (lastCustomDataSerializableBehavior != null && lastCustomDataSerializableBehavior.UseTransformRotation()) || transform.localRotation == Quaternion.identity) &&
                                    (rotationField == null || lastCustomDataSerializableBehavior == null || lastCustomDataSerializableBehavior.UseTransformRotation() || transform.localRotation == Quaternion.identity)))
            {
                transform.localRotation = Quaternion.identity;
            }

        }

    }

}
