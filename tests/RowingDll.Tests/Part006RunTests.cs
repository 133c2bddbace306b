using UnityEngine;

// 006: the run, from the start as the example enters it (RunScene).
public class Part006RunTests
{
    [Fact]
    public void TheRunStartsOnTheLevelTheMapPointsAt()
    {
        TestEnv.Fresh();
        PlayerControl player = RunScene.Start();
        Assert.Equal(GameState.Running, Master.GameState);
        Assert.Equal(3, GroundManager.instance.grounds.Length);
        Assert.Equal(0, player.character.trackId);
        Assert.Equal(GroundManager.instance.grounds[0], GroundManager.instance.curGround);
        Assert.True(Vector3.Distance(GroundManager.instance.grounds[0].trackNodes[1].nodes[0].position, player.trans.position) < 1f);
        RunScene.RunTo(150);
        Assert.Equal(GroundManager.instance.grounds[1], GroundManager.instance.curGround);
    }

    static TrackChunkBehavior Road(Ground ground)
    {
        foreach (TrackChunkBehavior b in GroundManager.instance.GetComponentsInChildren<TrackChunkBehavior>())
            if (b.chunk == ground.chunks[0]) return b;
        return null;
    }

    [Fact]
    public void RoadChunksStandInPlaceAndAReusedOneTakesItsNewCollider()
    {
        TestEnv.Fresh();
        RunScene.Start(3);
        Ground[] grounds = GroundManager.instance.grounds;
        // The pipe ground (shown next) stands at its start, its middle pipe head under the start point.
        TrackChunkBehavior pipes = Road(grounds[1]);
        Assert.Equal(grounds[1].StartPoint.position, pipes.transform.position);
        Transform head = pipes.transform.Find("PipeHeads/中道起点钢管接头");
        Assert.True(Vector3.Distance(grounds[1].StartPoint.position - grounds[1].StartPoint.up * 2f, head.position) < 0.01f);
        // Ground 4 takes the pipe ground's behaviour back from the pool: no pipe heads, a collider of its own road.
        RunScene.RunTo(285);
        TrackChunkBehavior last = Road(grounds[3]);
        Assert.Same(pipes, last);
        Assert.False(last.transform.Find("PipeHeads").gameObject.activeSelf);
        Mesh collider = last.trackObj.GetComponent<MeshCollider>().sharedMesh;
        Assert.Equal(last.trackMesh.vertices, collider.vertices);
    }
}
