/// <summary>
/// Another player's general as the server describes it (torvaro.GeneralBasicData): the general,
/// its corps, formation, equipment, skills and what its assistants add.
/// </summary>
public class BasicGeneralInfo
{
    public SimpleGeneralInfo simpleGeneral;
    public int current_soldier_id;
    public int current_soldier_level;
    public int current_formation_id;
    public int equip1_id;
    public int equip1_Lv;
    public int equip2_id;
    public int equip2_Lv;
    public int equip3_id;
    public int equip3_Lv;
    public int skill1_id;
    public int skill2_id;
    public int skill3_id;
    public int assist_general_hp;
    public int assist_general_atk;

    public BasicGeneralInfo()
    {
        simpleGeneral = new SimpleGeneralInfo();
    }
}
