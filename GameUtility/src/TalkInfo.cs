public class TalkInfo
{
    public  int TalkID;
    public  int Belong;  //0 是云小 1是 君主
    public  int HeadImage;
    public  string Text;
    public  string Name ;  //后面可以算法自动生成 不需要配置
    /// <summary>
    /// A real TalkID of 0 or 999 would clash with these special NextTalk values.
    /// </summary>
    public  int NextTalk;  //0代表没得了 ， 999代表随机
    public  int Guide;     //对话中下一步进入的GuideID ，如果当前是引导章节 ，这时候就会把引导ID强制改为这个GuideID
};
