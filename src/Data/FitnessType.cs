using UTools;
using UnityEngine;
using UTools.Modbus;


namespace Data
{
    //体适能的类型（用来区分具体道具下）
    public enum FitnessType
    {
        /// <summary>
        /// Members without an explicit value number from 0 in declaration order, so football is 0
        /// and ground is 11; inserting one shifts every later value.
        /// </summary>
        football,   //足球

        dumbbell,   //哑铃
        boxer,      //拳击
        book,       //唱片
        glass,      //咖啡杯
        pigment,    //颜料
        wall,       //南墙
        window,     //窗
        chest,      //胸墙
        sofa,       //沙发
        rug,        //地毯
        ground,     //地面


        /// <summary>
        /// Explicitly set to 16 and 17, leaving 12 to 15 unused; adding members after ground does
        /// not move these two.
        /// </summary>
        xx_wall=16,     //小扣为南墙
        xx_ground=17,    //小扣为地毯
    }
}
