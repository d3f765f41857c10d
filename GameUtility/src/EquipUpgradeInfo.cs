/*
 * Per-upgrade increases for two base attributes and two added attributes.
 */
using UnityEngine;

public class EquipUpgradeInfo
{
    public int ID;
    public string Name;
    public int Num1attrup1;
    public int Num2attrup2;
    public int Num1Addattrup1;
    public int Num2Addattrup2;
}
