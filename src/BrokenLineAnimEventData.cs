/// <summary>
/// 折线动画事件数据。
/// </summary>
public class BrokenLineAnimEventData : IDataSerializable
{
    /// <summary>
    /// 事件类型。
    /// </summary>
    [DataSerializable]
    public int type = 0;

    /// <summary>
    /// 动画名称。
    /// </summary>
    [DataSerializable]
    public string animName = null;

    /// <summary>
    /// 动画速度。
    /// </summary>
    [DataSerializable]
    public float animSpeed = 0;

    /// <summary>
    /// 循环。
    /// </summary>
    [DataSerializable]
    public bool loop = false;

    /// <summary>
    /// 移动速度。
    /// </summary>
    [DataSerializable]
    public float moveSpeed = 0;

    /// <summary>
    /// 向外扩展。
    /// </summary>
    [DataSerializable]
    public bool isExpend = false;

    /// <summary>
    /// 序列化。
    /// </summary>
    /// <param name="dataSerializer">数据序列化对象。</param>
    public void Serialize(DataSerializer dataSerializer)
    {
        // Keys are matched by name, so every key here must stay exactly as spelled in saved
        // levels. That includes "isExpend"; correcting its spelling would stop it matching data
        // already written.
        dataSerializer.Serialize("type", ref type);
        dataSerializer.Serialize("animName", ref animName);
        dataSerializer.Serialize("animSpeed", ref animSpeed);
        dataSerializer.Serialize("loop", ref loop);
        dataSerializer.Serialize("moveSpeed", ref moveSpeed);
        dataSerializer.Serialize("isExpend", ref isExpend);
    }
}
