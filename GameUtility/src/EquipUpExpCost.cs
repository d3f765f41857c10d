/*
 * Per-level equipment upgrade record with experience needs by quality and a cost.
 */
using System;

public class EquipUpExpCost
{
    public int ID;
    public int Lv;
    public string Type;
    public long[] Exp;
    public int Cost;

    // 获取某品阶的exp
    public long getExp(int nQuality)
    {
        return Exp[nQuality];
    }
}
