using System;
using UnityEngine;
using Xunit;

// Issue 12: pickups, props, the music tape, enemies, scenery and the skill preview.
public class Part006PickupTests
{
    static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True((expected - actual).magnitude < 1e-3f, $"expected {expected} got {actual}");

    // Job 9: a scenery record read from bytes becomes a BuildGroup through 005's proxy, and the group writes the
    // same record back.
    [Fact]
    public void Scenery_ProxyBuildsGroupFromRecordAndWritesItBack()
    {
        TestEnv.Fresh();
        Quaternion q = Quaternion.Euler(0, 90, 0);
        BuildGroupData record = new BuildGroupData
        {
            builds = new[] { new BuildInfoData { buildName = "塔", localPosition = new Vector3(8, 0, 50), localRotation = q, localScale = new Vector3(2, 2, 2),
                buildCompInfo = new BuildComponentInfoData { moveType = 1, rotateType = 2, speed = 3, animClip = new ObstacleAnimClipData { name = "swing", speed = 2, wrapMode = 2 } },
                buildLightmapInfo = new[] { new BuildLightmapInfoData { renderInd = 1, lightmapIndex = 3, lightmapScaleOffset = new Vector4(1, 1, 0, 0) } } } },
            deadTriggers = new[] { new DeadTriggerData { name = "深水", localPosition = new Vector3(0, -2, 80), localRotation = Quaternion.identity, localScale = Vector3.one, colliderSize = new Vector3(10, 1, 6), resurrectPosition = new Vector3(0, 0, 70) } },
            boxColliders = new[] { new BoxColliderData { name = "岸", localPosition = new Vector3(-7, 0, 40), localRotation = Quaternion.identity, localScale = Vector3.one, colliderSize = new Vector3(2, 4, 40) } },
            roadChanges = new[] { new RoadChangeData { swipeDir = 2, localPosition = new Vector3(0, 0, 120), localRotation = Quaternion.identity, localScale = Vector3.one, colliderSize = new Vector3(6, 2, 2) } },
        };
        byte[] bytes = DataObject.ToBytes(DataSerializer.Write(record, new BuildGroupFactory()));
        GameObject level = new GameObject("level");

        DataSerializableProxyBehavior proxy = DataSerializableProxyBehavior.CreateDataSerializableProxy(level.transform,
            DataSerializer.Read(DataObject.FromBytes(bytes), new BuildGroupFactory()), new BuildGroupFactory(), "scenery");

        BuildGroup group = proxy.GetComponent<BuildGroup>();
        Transform tower = proxy.transform.Find("塔");
        Near(new Vector3(8, 0, 50), tower.localPosition);
        Near(new Vector3(2, 2, 2), tower.localScale);
        Assert.Equal((WrapMode)2, group.buildInfos[0].buildCompInfo.animClip.wrapMode);
        Assert.Equal(3, group.buildInfos[0].buildLightmapInfo[0].lightmapIndex);
        BoxCollider dead = group.deadTriggers[0].GetComponent<BoxCollider>();
        Assert.True(dead.isTrigger);
        Assert.Equal(LayerMask.NameToLayer("Obstacle"), dead.gameObject.layer);
        Near(new Vector3(0, 0, 70), group.deadTriggers[0].resurrectPosition);
        BoxCollider bank = group.boxColliders[0].GetComponent<BoxCollider>();
        Assert.False(bank.isTrigger);
        Assert.Equal(LayerMask.NameToLayer("Ground"), bank.gameObject.layer);
        Assert.Equal((SwipeDir)2, group.roadChanges[0].swipeDir);
        Assert.True(group.roadChanges[0].GetComponent<BoxCollider>().isTrigger);

        group.SerializeBuilds();
        Assert.Equal(bytes, DataObject.ToBytes(DataSerializer.Write(proxy.GetDataSerializable(), new BuildGroupFactory())));
    }

    // Job 10: the preview stage shows a role with its skill and a pet scaled by petScale, and goes once its video
    // panel closes.
    [Fact]
    public void Preview_ShowsRoleAndPetUntilTheVideoCloses()
    {
        TestEnv.Fresh();
        GameObject video = new GameObject("video");

        PreviewSkillScene.Show(video, 1001);
        PreviewSkillScene scene = PreviewSkillScene.instance;
        PlayerModelController role = scene.GetComponentInChildren<PlayerModelController>();
        PreviewSkill skill = scene.GetComponentsInChildren<PreviewSkill>(true)[0];
        Assert.Equal("PreviewSkill2_0(Clone)", skill.name);
        Assert.False(skill.gameObject.activeSelf);
        Near(role.transform.position + role.transform.forward * 3, skill.transform.position);
        Host.Step(0.1f);
        Assert.True(scene.gameObject.activeSelf);

        video.SetActive(false);
        Host.Step(0.1f);
        Host.Step(0.1f);
        Assert.False(scene.gameObject.activeSelf);
        Assert.True(role == null);
        Assert.True(skill == null);

        video.SetActive(true);
        PreviewSkillScene.Show(video, 18002);
        Assert.Same(scene, PreviewSkillScene.instance);
        PetModelController pet = scene.GetComponentInChildren<PetModelController>();
        Assert.Equal((0, 1), (pet.petId, pet.petLevel));
        Near(Vector3.one, pet.transform.localScale);
        Assert.Equal("petPreviewSkill1(Clone)", scene.GetComponentsInChildren<PreviewSkill>(true)[0].name);
    }

    // Job 4 (data): the music tape obstacle keeps its tapes, points and control points in its ObstacleComponentNormalVO
    // and another copy takes them back.
    [Fact]
    public void MusicTape_LayoutRoundTripsThroughTheObstacleData()
    {
        TestEnv.Fresh();
        GameObject prefab = Resources.Load<GameObject>("Obstacle/9001");
        GameObject group = new GameObject("group");
        GameObject a = UnityEngine.Object.Instantiate(prefab), b = UnityEngine.Object.Instantiate(prefab);
        a.transform.parent = group.transform;
        a.transform.Find("音乐点2").localPosition = new Vector3(1.5f, 0, 12);
        a.transform.Find("控制点1").localPosition = new Vector3(-1, 0, 16);
        Transform tape = a.transform.Find("音乐带2");
        tape.localPosition = new Vector3(1.5f, 0, 12);
        tape.localRotation = Quaternion.Euler(0, 10, 0);
        tape.localScale = new Vector3(1, 1, 0.8f);

        ObstacleComponentFieldInfo info = a.GetComponent<ObstacleComponent>().Serialized();
        Vector4 saved = info.obstacleNormal.musicTapeList[1];
        Near(new Vector3(1.5f, 12, 10), new Vector3(saved.x, saved.y, saved.z));
        b.GetComponent<ObstacleComponent>().Deserialize(info, true);

        Near(new Vector3(1.5f, 0, 12), b.transform.Find("音乐点2").localPosition);
        Near(new Vector3(-1, 0, 16), b.transform.Find("控制点1").localPosition);
        Near(new Vector3(0, 10, 0), b.transform.Find("音乐带2").localRotation.eulerAngles);
        Near(new Vector3(1, 1, 0.8f), b.transform.Find("音乐带2").localScale);
    }
}
