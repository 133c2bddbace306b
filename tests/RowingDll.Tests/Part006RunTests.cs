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
}
