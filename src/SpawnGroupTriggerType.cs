/// <summary>
/// 拾取物组的激活方式 (默认: at the group's show distance).
/// </summary>
public enum SpawnGroupTriggerType
{
    默认距离激活,
    自定义距离激活,
    触发器激活,
}
