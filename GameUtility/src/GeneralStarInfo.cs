/*
 * Per-star-level record: attribute bonus, level cap and experience.
 */
using UnityEngine;

public class GeneralStarInfo
{
    public int StarLv;
    public int AttrUp;
    public int MaxLv;
    public int Exp;
}
