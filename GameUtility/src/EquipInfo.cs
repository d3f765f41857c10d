/*
 * Equipment data record: name, type, position, image, two base attributes and two added
 * attributes, each paired with its amount.
 */
using UnityEngine;

public class EquipInfo
{
    public int ID;
    public string Name = string.Empty;
    public int nType;
    public int nPos;
    public string Image = string.Empty;
    public int Attr1;
    public int Num1attr1;
    public int Attr2;
    public int Num2attr2;
    public int Addattr1;
    public int Num1Addattr1;
    public int Addattr2;
    public int Num2Addattr2;
}
