/*
 * Attribute gains per upgrade: HP, MP, attack, energy recovery, lead count.
 */
using UnityEngine;

public class UpgradeAttrInfo
{
    public int ID;
    public string Name;
    public int HP;
    public int MP;
    public int ATK;
    public int EnergyRecover;
    public int LeadNum;
}
