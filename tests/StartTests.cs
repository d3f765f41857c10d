using System.Data;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class StartTests
{
	[Fact]
	public void TheStartInTheLoginSceneWakesTheGameAndLoadsTheTables()
	{
		using (new GameSession())
		{
			Assert.Equal((int)SceneDefine.Scene_Login, SceneManager.Instance.sceneID);
			Assert.NotNull(GameUtility.Util.gameMain);
			Assert.Equal("关羽", GameConfig.Instance.GetGeneralInfo(1001).Name);
			Assert.Equal(1001, GameConfig.Instance.GetRegionalMapInfo(1001001).WorldMapID);
			Assert.Equal(1000, GameConfig.Instance.GetGameRewardInfo(1).RewardCount1);
			foreach (string table in new[] { "config/loadingtips.csv", "config/name.csv" })
			{
				DataTable rows = null;
				Assert.True(GameConfig.Instance.OpenCSVFile(ref rows, table));
				Assert.NotEmpty(rows.Rows);
			}
		}
	}

	[Fact]
	public void NewAccountGetsItsRoleAndFirstGeneralAndEntersTheCity()
	{
		using (var session = new GameSession())
		{
			// RegisterUI, then its OnCreateAccount
			NetMsg.SendCreateAccountRpt("zilong", "spear");
			GameSession.Run(() => session.Server.HasAccount("zilong"));
			NetworkManager.Instance.SetUserInfo("zilong", "spear", LoginTypes.AccountLogin);
			NetworkManager.Instance.StartLogin();
			GameSession.Run(() => GameSession.InScene(SceneDefine.Scene_Lobby));

			// CreateNameUI, whose role's basic info starts the tutorial, then CreateGeneralUI after it
			NetMsg.SendCreateRoleRpt("Zilong", "");
			GameSession.Run(() => GameSession.InScene(SceneDefine.Scene_Tutorial));
			NetMsg.SendCreateGeneralRpt(1085);
			GameSession.Run(() => Player.Instance.getGeneralArray().Count == 1);
			Assert.Equal(1085, Player.Instance.getGeneralArray()[0].generalInfo.ID);

			// the next login goes to the main city
			NetworkManager.Instance.StartLogin();
			GameSession.Run(() => GameSession.InScene(SceneDefine.Scene_Info));
			Assert.Equal("Zilong", Player.Instance.name);
		}
	}

	[Fact]
	public void TheCreationScreensClickEffectFollowsTheMouseInUnitsOfTheGivenUiRoot()
	{
		using (new GameSession())
		{
			// CreateNameUI's clickFXItem, its UI root set in the prefab
			GameObject fx = new GameObject("clickFXItem");
			fx.active = false;
			new GameObject("particles").AddComponent<ParticleSystem>().transform.parent = fx.transform;
			ClickFXItem item = fx.AddComponent<ClickFXItem>();
			item.root = new GameObject("UI Root").AddComponent<UIRoot>();
			fx.active = true;
			item.Play();
			// the mouse at the corner of the 640-pixel screen, in the root's 720 units
			Assert.Equal(-360f, fx.transform.localPosition.y, 3);
		}
	}
}
