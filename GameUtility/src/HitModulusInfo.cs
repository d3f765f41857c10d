/// <summary>
/// Hit modulus record with one value each for sword, bow, spear, mallet and general.
/// </summary>
public class HitModulusInfo
{
    public int ID;
    public string Name;
    public int Modulus_Sword;
    public int Modulus_Bow;
    public int Modulus_Spear;
    public int Modulus_Mallet;
    public int Modulus_General;
}
