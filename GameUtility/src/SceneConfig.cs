/*
 * Maps scene identifiers to scene file names and tells which scenes go into the build rather than
 * into asset bundles. BuildScenes.scenes lists the build scenes; IsAssetBundleScends returns false
 * for those and true for every other value.
 */
using UnityEngine;
using GameUtility;

public class BuildScenes
{
    /// <summary>
    /// Build用的Scenes
    /// </summary>
    public static SceneDefine[] scenes = new SceneDefine[]
    {
        SceneDefine.Scene_Start,    
        SceneDefine.Scene_Update,
        SceneDefine.Scene_Loading,
        SceneDefine.Scene_Login,
    };

    /// <summary>
    /// 是否要打成AssetBundle
    /// </summary>
    /// <returns></returns>
    public static bool IsAssetBundleScends(SceneDefine eScene)
    {
        // Linear search over the four entries; any scene not listed, including one with no name in
        // getSceneName, counts as an asset bundle.
        foreach (SceneDefine var in scenes)
        {
            if (var == eScene)
            {
                return false;
            }
        }
        return true;
    }

}


public class SceneName
{
	/// <summary>
	/// 场景文件名标识
	/// </summary>
	/// <param name="sceneID"></param>
	/// <returns></returns>
	public static string getSceneName(SceneDefine sceneID)
	{
		// Returned names are file identifiers and do not always match the enum name, e.g.
		// Scene_GeneralStar gives "risingStar", Scene_AssistGeneral gives "lieutenant" and
		// Scene_SignIn gives "SignIn".
		switch (sceneID) {
			case SceneDefine.Scene_Start:			// 登陆加载场景
				return "startLoading";
			case SceneDefine.Scene_Lobby:			// 大厅
				return "lobby";
			case SceneDefine.Scene_SelectMap:		// 出征
				return "selectMap";
			case SceneDefine.Scene_Property:		// 属性
				return "property";
			case SceneDefine.Scene_Ready:			// 出战准备
				return "ready";
			case SceneDefine.Scene_Stage:			// 战斗
				return "stage";
			case SceneDefine.Scene_Achievement:		// 成就
				return "achievement";
			case SceneDefine.Scene_Loading:			// 场景Loading
				return "loading";
			case SceneDefine.Scene_Info:			// 功能介绍场景
				return "info";
			case SceneDefine.Scene_Compose:			// 装备炼成场景
				return "equipCompose";
			case SceneDefine.Scene_GeneralUpgrade:	// 武将升级场景
				return "generalUpgrade";
			case SceneDefine.Scene_GeneralSell:		// 武将出售场景
				return "generalSell";
			case SceneDefine.Scene_GeneralStar:		// 武将升星
				return "risingStar";
			case SceneDefine.Scene_GeneralRecruit:	// 武将征募场景
				return "generalRecruit";
			case SceneDefine.Scene_Manor:			// 庄园场景
				return "manor";
			case SceneDefine.Scene_CashShop:		// 商城场景
				return "cashShop";
			case SceneDefine.Scene_ReadyContrast:	// 出战准备场景-战斗力PK
				return "readyContrast";
			case SceneDefine.Scene_Tutorial:		// 教学场景
				return "tutorial";
			case SceneDefine.Scene_Friend:			// 添加好友场景
				return "friend";
			case SceneDefine.Scene_BigMap:			// 世界地图场景
				return "bigMap";
			case SceneDefine.Scene_Pay:				// 充值场景
				return "pay";
			case SceneDefine.Scene_Login:			// 用户登录场景
				return "login";
			case SceneDefine.Scene_Cutscene:		// 剧情场景
				return "cutscene";
			case SceneDefine.Scene_AssistGeneral:	//辅助武将加载场景
				return "lieutenant";
			case SceneDefine.Scene_Challenge:		//扫荡场景
				return "challenge";
			case SceneDefine.Scene_Ladder:			//天梯scene
				return "ladder";
			case SceneDefine.Scene_SignIn:			//签到scene
				return "SignIn";
			case SceneDefine.Scene_Activity:		//活跃度scene
				return "vitality";
			case SceneDefine.Scene_Update:			//更新scene
				return "update";
			// An identifier without a case gets string.Empty, so an unmapped scene yields an empty
			// name rather than an error.
			default :
				return string.Empty;
		}
	}
}
