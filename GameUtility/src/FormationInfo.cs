using System;


public class FormationInfo
{
    public int ID;
    public string Name;    //阵法名称
    public int Lv;         //阵法等级
    public int Type;          //阵法类型，暂时没有用到
    public string Des;         //阵法描述
    public int Icon;           //阵法的Icon
    //位置索引对应阵法中英雄的位置索引，上阵的英雄2-9，值为0表示没有英雄，值为1表示有英雄
    public int [] FormationPosX;   //阵法地图坐标
    public int [] FormationPosY;   //同上
    public int GeneralposX;    //站在9个位置以外的武将每多一个他的X轴偏移量
    public int GeneralposY;    //站在9个位置以外的武将每多一个他的Y轴偏移量

    /// <summary>
    /// Given as a percentage: 15 means a 15% increase.
    /// </summary>
    public int AddHp;          //增加28格英雄血量的百分比
    public int AddAtk;         //增加28格英雄攻击力的百分比
    public int AddSpeed;       //增加28格英雄速度的百分比

    public int PreFormation;   //学习此阵法前所需要学习的阵法

    public int RequireLv;      //需求城堡等级
    public int CostCrystal;    //殿堂培养阵法需要消耗水晶

    public int formationPos;   //开启某个阵法所需要的城池建筑ID，0表示不支持升级，1表示主殿  
};
