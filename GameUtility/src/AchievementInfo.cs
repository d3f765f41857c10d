using System;

public class AchievementInfo
{
    public int ID;                       //成就ID
    public int Type;                     //条件类型
    public string Desp;                  //描述
    /// <summary>
    /// The meaning of Param1 to Param4 depends on Type.
    /// </summary>
    public int Param1;                  //参数
    public int Param2;                  //参数2
    public int Param3;                  //参数3
    public int Param4;                  //参数4
    public int Gold;                     // 奖励金币数量
    public int Crystal;                  //奖励的水晶数量
    public int Ingot;                    //奖励的 元宝数量
    public int ActionPoint;              //奖励的 体力值数量
    public int Item1ID;                  //奖励的物品
    public int Item1Count;               //数量
    public int Item1Level;               //等级
    public int Item2ID;                  //奖励的物品
    public int Item2Count;               //数量
    public int Item2Level;               //等级

    public int Flag;                     //标志位
    /// <summary>
    /// FlagBit picks one bit of Flag; bit 3 corresponds to the mask 1 &lt;&lt; 3 = 8.
    /// </summary>
    public int FlagBit;                  //标志位的具体一位
    public int Show;
    public int GroupID;
    public int Level;                    //沉迷进度等
    public int SceneInterface;           //跳转至那个界面

    /// <summary>
    /// Unlike the other fields, this is progress state; it is false until set.
    /// </summary>
    public bool bCompleted;             // 有没有完成 （配置表里的对应的成就是否已经达到目标）
};
