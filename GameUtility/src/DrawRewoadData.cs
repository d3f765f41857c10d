/// <summary>
/// Holds the reward amounts and lottery-draw details for a single draw. clear resets every field to
/// its starting value so the same object can be reused.
/// </summary>
public class DrawRewoadData{
	public int exp=0;
	public int money=0;
	public int crystal=0;
	public int exploit=0;
	public int yuanbao=0;
	public int exponent=0;
	public uint itemUID=0;
	public int drawLotteryType=0;
	public int drawLotteryID=0;
	public int drawLotteryCount=0;
	/// <summary>
	/// Level and star start at 1, not 0, both here and in clear.
	/// </summary>
	public int drawLotteryLevel=1;
	public int drawLotteryStar=1;
	public DrawRewoadData(){
	}
	public void clear(){
		exp=0;
		money=0;
		itemUID=0;
		crystal=0;
		exploit=0;
		yuanbao=0;
		exponent=0;
		drawLotteryType=0;
		drawLotteryID=0;
		drawLotteryCount=0;
		drawLotteryLevel=1;
		drawLotteryStar=1;
	}
}
