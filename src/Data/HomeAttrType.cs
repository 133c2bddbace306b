/*
 * Defines five home attribute kinds and an interface pairing a listening check with a handler
 * call.
 */
using UTools;
using UnityEngine;
using UTools.Modbus;

namespace Data
{
    //枚举类型
    public enum HomeAttr
    {
        爱心值,
        饥饿度,
        清洁_厕所值,
        清洁_洗澡值,
        宠物值,
    }

    /// <summary>
    /// 家园属性处理接口（与宠物养成与家居布置的对接接口）
    /// </summary>
    public interface IHomeAttrHandler
    {
        bool IsHomeAttrListening();
        void HomeAttrHandler();
    } 
}
