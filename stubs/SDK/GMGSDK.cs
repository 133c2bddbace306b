// Stand-in for the billing SDK's GMGSDK namespace, which GameHelper.cs imports and uses nothing from.
namespace GMGSDK
{
    public static class GMGSDKNamespace { }
}
