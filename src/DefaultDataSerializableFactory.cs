/*
 * Generic factory that creates any IDataSerializable with a parameterless constructor, then tries
 * to fill attribute-declared defaults by reflection. A single shared instance per T lives in a
 * static field. It exposes only type code 0, and GetInstance ignores the code it receives.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DefaultDataSerializableFactory<T> :IDataSerializableFactory where T:IDataSerializable,new()
{

   /// <summary>
   /// One object exists per closed generic type and is created during static initialization.
   /// Instance returns it.
   /// </summary>
   static DefaultDataSerializableFactory<T> factory = new DefaultDataSerializableFactory<T>();

    public static DefaultDataSerializableFactory<T> Instance
    {
        get
        {
            return DefaultDataSerializableFactory<T>.factory;
        }
    }

    public int GetSerializableType(IDataSerializable data)
    {
        // Every object maps to 0, the only key that GetTypes lists.
        return 0;
    }

    public IDataSerializable GetInstance(int type)
    {
        // The type argument is unused, and every call builds a new T.
        T data = new T();
        data = (T)SetDefaultValues(data);
        return data;
    }

    public static IDataSerializable SetDefaultValues(IDataSerializable data)
    {
        if (data == null)
            return null;
        Type dType = data.GetType();
        // Only struct instances receive defaults; class instances such as BoxColliderData come
        // back untouched and keep their field initializers. A struct arrives boxed, so SetValue
        // changes the box that is returned and cast back to T.
        if (dType.IsValueType)
        {
            System.Reflection.FieldInfo[] finfos = dType.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
            for (int i = 0; i < finfos.Length; i++)
            {
                System.Reflection.FieldInfo finfo = finfos[i];
                // Inherited attributes are included, and only the first one found supplies the
                // defaults.
                DataSerializable[] atts = (DataSerializable[])finfo.GetCustomAttributes(typeof(DataSerializable), true);
                if (atts.Length > 0)
                {
                    // Only int, float, string, Vector2, Vector3 and Color32 fields are set; fields
                    // of any other type, such as Quaternion, keep their zero value. A Vector3
                    // field takes defaultValueV1 to V3 as x, y and z, and a Color32 field always
                    // becomes white, whatever the attribute holds.
                    if (finfo.FieldType == typeof(int))
                        finfo.SetValue(data, atts[0].defaultValueInt);
                    else if (finfo.FieldType == typeof(float))
                        finfo.SetValue(data, atts[0].defaultValueFloat);
                    else if (finfo.FieldType == typeof(string))
                        finfo.SetValue(data, atts[0].defaultValueString);
                    else if (finfo.FieldType == typeof(Vector2))
                        finfo.SetValue(data, new Vector2(atts[0].defaultValueV1, atts[0].defaultValueV2));
                    else if (finfo.FieldType == typeof(Vector3))
                        finfo.SetValue(data, new Vector3(atts[0].defaultValueV1, atts[0].defaultValueV2, atts[0].defaultValueV3));
                    else if (finfo.FieldType == typeof(Color32))
                        finfo.SetValue(data, (Color32)Color.white);
                }
            }
        }
        return data;
    }

    public Dictionary<int, string> GetTypes()
    {
        Dictionary<int, string> list = new Dictionary<int, string>();
        // Lists the single code 0 with its display label, matching what GetSerializableType
        // returns.
        list[0] = "默认";
        return list;
    }
}
