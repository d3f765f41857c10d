using UnityEngine;

public class SkillEffect
{
    public EffectType effectType;
    public int[] effectParams;
    public GameObj pOwner;
    public GameObj pTarget;
    public string strParams;
    public EffectInfo effectInfo;

    public SkillEffect()
    {
        effectType = EffectType.Type_Null;
        effectParams = new int[4];
        pOwner = null;
        pTarget = null;
        strParams = string.Empty;
        effectInfo = null;
    }

    public void setEffect(GameObj _owner, GameObj _target, EffectInfo _effectInfo)
    {
        pOwner = _owner;
        pTarget = _target;
        effectInfo = _effectInfo;

        effectType = (EffectType)(effectInfo.Effect_Type);
        this.CopyParams(effectInfo.EffectParams);
    }

    public void CopyParams(params int[] arg)
    {
        for (int i = 0; i < arg.Length && i < 4; i++)
        {
            effectParams[i] = arg[i];
        }
    }

    public MovableObject getOwner()
    {
        if (pOwner == null) return null;

        MovableObject owner = pOwner.isBullet() ? ((Bullet)(object)pOwner).owner : (MovableObject)(object)pOwner;
        return owner;
    }

    public MovableObject getTarget()
    {
        if (pTarget == null) return null;

        return (MovableObject)(object)pTarget;
    }
}
