/// <summary>
/// 障碍相机参数类型: whether touching the obstacle replaces the camera parameters.
/// </summary>
public enum CameraParamType
{
    无,
    替换相机参数加自动恢复,
}
