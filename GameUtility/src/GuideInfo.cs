//新手引导
public class GuideInfo
{
    public int GuideID;
    public int GuideType;   //0 主线非战斗  1 主线战斗   2 非主线
    /// <summary>
    /// The meaning of TypeID depends on GuideType; battle guides hold a skill ID.
    /// </summary>
    public int TypeID;       //非战斗 1 对话 2 界面操作  战斗 技能ID  玩家操作ID固定就一个
    public int Stage;       //节点
    public int ChangeStage; //1 让GuideMgr 继续处理下一个guide 2主界面顶替 当前引导
    public string Des;
    public int NextGuide;
};
