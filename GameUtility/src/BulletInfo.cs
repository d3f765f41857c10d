/*
 * Data record for a bullet: spawn and hit effects, body size, movement, targeting, an effect time
 * window and the ID of a follow-up bullet. isExistEffect reports whether Effects holds any real
 * effect.
 */
using UnityEngine;

public class BulletInfo
{
    public int ID;
    public string Name = string.Empty;
    public int BirthFx;
    public int Fx;
    public int BodySizeX;
    public int BodySizeY;
    public bool Follow;
    public bool Break;
    public string Method = string.Empty;
    public int Speed;
    public int DX;
    public int DY;
    public int nTargetType;
    public int nTargetNum;
    public float Effect_STime;
    public float Effect_ETime;
    public EffectInfo[] Effects;
    public int Hurt_Ani;
    public int Hurt_Sound;
    public int Hurt_Fx;
    public string Hurt_Result = string.Empty;
    public int EndFx;
    public int NextBulletID;
    public int GeneralEnd;
    public int birthType;
    public int birthX;
    public int birthY;

    // 判断是否存在特效
    public bool isExistEffect()
    {
        // A null array means no effects, and the loop skips null entries and entries with
        // Effect_Type 0 as empty slots.
        if (Effects == null)
        {
            return false;
        }
        for (int i = 0; i < Effects.Length; i++)
        {
            if (Effects[i] != null && Effects[i].Effect_Type != 0)
            {
                return true;
            }
        }
        return false;
    }
}
