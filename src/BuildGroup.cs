using System;
using UnityEngine;

/// <summary>
/// The scenery (build) layer of a level part, the IGroup that the proxy (DataSerializableProxyBehavior) adds for a BuildGroupFactory record: its
/// buildings (kept as BuildInfo, each standing as an object of its name), death zones, ground boxes and road forks,
/// built from the proxy's BuildGroupData and written back into it.
/// </summary>
public class BuildGroup : MonoBehaviour, IGroup
{
    public BuildInfo[] buildInfos;
    public DeadTrigger[] deadTriggers;
    public GameObject[] boxColliders;
    public RoadChangeTrigger[] roadChanges;

    public void TransObstacleGroup()
    {
    }

    /// <summary>Builds the scenery from the proxy's record.</summary>
    public void TransBuildGroup()
    {
        DataSerializableProxyBehavior proxy = GetComponent<DataSerializableProxyBehavior>();
        if (proxy == null)
            return;
        BuildGroupData data = (BuildGroupData)proxy.GetDataSerializable();
        buildInfos = FromData(data.builds, () => new BuildInfo(), BuildGroupTransition.TransBuildInfo);
        for (int i = 0; i < buildInfos.Length; i++)
        {
            Transform build = NewChild(buildInfos[i].buildName).transform;
            build.localPosition = buildInfos[i].localPosition;
            build.localRotation = buildInfos[i].localRotation;
            build.localScale = buildInfos[i].localScale;
        }
        deadTriggers = FromData(data.deadTriggers, () => NewChild("DeadTrigger").AddComponent<DeadTrigger>(), BuildGroupTransition.TransDeadTriggerInfo);
        boxColliders = FromData(data.boxColliders, () => NewChild("BoxCollider"), BuildGroupTransition.TransBoxColliderInfo);
        roadChanges = FromData(data.roadChanges, () => NewChild("RoadChange").AddComponent<RoadChangeTrigger>(), BuildGroupTransition.TransRoadChangeInfo);
    }

    /// <summary>Writes the scenery back into the proxy's record (editor).</summary>
    [ContextMenu("SerializeBuilds")]
    public void SerializeBuilds()
    {
        DataSerializableProxyBehavior proxy = GetComponent<DataSerializableProxyBehavior>();
        if (proxy == null)
            return;
        BuildGroupData data = (BuildGroupData)proxy.GetDataSerializable();
        data.builds = ToData<BuildInfoData, BuildInfo>(buildInfos, BuildGroupTransition.TransBuildInfoData);
        data.deadTriggers = ToData<DeadTriggerData, DeadTrigger>(deadTriggers, BuildGroupTransition.TransDeadTriggerData);
        data.boxColliders = ToData<BoxColliderData, GameObject>(boxColliders, BuildGroupTransition.TransBoxColliderData);
        data.roadChanges = ToData<RoadChangeData, RoadChangeTrigger>(roadChanges, BuildGroupTransition.TransRoadChangeData);
    }

    static T[] FromData<T, TData>(TData[] data, Func<T> make, Action<T, TData> trans)
    {
        T[] items = new T[data == null ? 0 : data.Length];
        for (int i = 0; i < items.Length; i++)
        {
            items[i] = make();
            trans(items[i], data[i]);
        }
        return items;
    }

    static TData[] ToData<TData, T>(T[] items, Action<TData, T> trans) where TData : new()
    {
        TData[] data = new TData[items.Length];
        for (int i = 0; i < items.Length; i++)
        {
            data[i] = new TData();
            trans(data[i], items[i]);
        }
        return data;
    }

    GameObject NewChild(string name)
    {
        GameObject obj = new GameObject(name);
        obj.transform.parent = transform;
        return obj;
    }
}
