/*
 * Exercises the menu scenes: the start menu, options, gun shop, level select and the loader. Each
 * test builds its scene's objects in the Play callback and wires the manager's fields to them. It
 * then sends button messages by object name and checks PlayerPrefs, sprite state and Loaded(). A
 * scene asked for by a button is checked only after the next Host.Step, after any loading screen
 * has been seen.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void StartMenuSavesTheDefaultGunAndOpensEachScreen()
	{
		// The start menu overwrites the saved gun 3 with 0.
		PlayerPrefs.SetInt("gunSelected", 3);
		Play("startMenu", () => Add<startMenuManager>("menu").loadingScreen = Make("loading", active: false));
		Assert.Equal(0, PlayerPrefs.GetInt("gunSelected"));
		// The start menu is reloaded on each pass, since every button leaves it.
		foreach (string[] pair in new[] { new[] { "playBtn", "levelSelection" }, new[] { "storeBtn", "gunMenu" }, new[] { "optionBtn", "optionsMenu" } })
		{
			Host.AddScene(pair[1], () => { });
			Application.LoadLevel("startMenu");
			Host.Step();
			Send("menu", pair[0]);
			// The loading screen is switched on before the scene changes.
			Assert.NotNull(GameObject.Find("loading"));
			Host.Step();
			Assert.Equal(pair[1], Loaded());
		}
		Application.LoadLevel("startMenu");
		Host.Step();
		// The rate, social and exit buttons only log OpenURL and Quit; they load no scene.
		Send("menu", "rateusBtn");
		Send("menu", "fbBtn");
		Send("menu", "exitBtn");
		Assert.Contains("OpenURL market://details?id=com.example.hunt", Host.log);
		Assert.Contains("OpenURL https://www.facebook.com/examplestudio", Host.log);
		Assert.Contains("Quit", Host.log);
	}

	[Fact]
	public void OptionsFlipMusicAndSfxAndSaveThem()
	{
		// Red means on. Saved music 1 shows the music button red, and unset sfx shows white. Each
		// toggle flips the colour and saves the opposite value.
		PlayerPrefs.SetInt("music", 1);
		tk2dSprite music = null, sfx = null;
		Play("optionsMenu", () =>
		{
			optionsMenuManager options = Add<optionsMenuManager>("options");
			options.musicBtn = music = Add<tk2dSprite>("music");
			options.sfxBtn = sfx = Add<tk2dSprite>("sfx");
		});
		Assert.Equal(Color.red, music.color);
		Assert.Equal(Color.white, sfx.color);
		Send("options", "music");
		Send("options", "sfx");
		Assert.Equal(Color.white, music.color);
		Assert.Equal(Color.red, sfx.color);
		// The prefs file is read directly, so the values must be written to disk.
		Assert.Contains("sfx=1", File.ReadAllLines(PlayerPrefs.path));
		Assert.Contains("music=0", File.ReadAllLines(PlayerPrefs.path));
		Host.AddScene("startMenu", () => { });
		Send("options", "backBtn");
		Host.Step();
		Assert.Equal("startMenu", Loaded());
	}

	[Fact]
	public void ShopSellsOnlyWhatTheCoinsCoverAndSavesOnlyUnlockedGuns()
	{
		// With 400 coins and only weapon 1 unlocked, the shop opens with that gun selected, its
		// lock hidden and its button on.
		PlayerPrefs.SetInt("coins", 400);
		PlayerPrefs.SetInt("unlockedWeapons1", 1);
		gunMenuManager shop = null;
		Play("gunMenu", () =>
		{
			shop = Add<gunMenuManager>("shop");
			shop.gunImg = Add<tk2dSprite>("gun");
			shop.gunDataImg = Add<tk2dSprite>("gunData");
			shop.unlockedWeapons = new int[4];
			shop.gunLocks = new GameObject[4];
			shop.gunBtns = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				shop.gunLocks[i] = Make("lock" + i);
				shop.gunBtns[i] = Make("btn" + i);
				shop.gunBtns[i].AddComponent<tk2dButton>().enabled = false;
			}
			shop.coinsTextMesh = Add<tk2dTextMesh>("coins");
			shop.loadingScreen = Make("loading", active: false);
			shop.goBtnGameObject = Make("go");
		});
		Assert.Equal("400$", shop.coinsTextMesh.text);
		Assert.Equal(1, PlayerPrefs.GetInt("gunSelected"));
		Assert.False(shop.gunLocks[1].active);
		Assert.True(shop.gunBtns[1].GetComponent<tk2dButton>().enabled);

		// buySVDFA costs 300, taking 400 down to 100, and unlocks weapon slot 0.
		Send("shop", "buySVDFA");
		Assert.Equal("100$", shop.coinsTextMesh.text);
		Assert.Equal(100, PlayerPrefs.GetInt("coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedWeapons0"));
		Assert.False(shop.gunLocks[0].active);

		// With only 100 coins left, buyLSAT charges nothing and the lock stays.
		Send("shop", "buyLSAT");
		Assert.Equal(100, PlayerPrefs.GetInt("coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("unlockedWeapons2"));
		Assert.True(shop.gunLocks[2].active);

		// A locked gun still shows its sprite, L96 for lsat, but it hides Go and keeps the
		// previous selection. Picking svd selects 1 and shows Go again.
		Send("shop", "svdfa");
		Assert.Equal(2, PlayerPrefs.GetInt("gunSelected"));
		Send("shop", "lsat");
		Assert.Equal("L96", shop.gunImg.spriteName);
		Assert.False(shop.goBtnGameObject.active);
		Assert.Equal(2, PlayerPrefs.GetInt("gunSelected"));
		Send("shop", "svd");
		Assert.True(shop.goBtnGameObject.active);
		Assert.Equal(1, PlayerPrefs.GetInt("gunSelected"));
	}

	[Fact]
	public void LevelSelectShowsUnlockedLevelsAndOpensTheirScenes()
	{
		// A saved value of 2 does not count as unlocked, so level 3 stays locked while levels 1
		// and 2 open.
		PlayerPrefs.SetInt("unlockedLvl1", 1);
		PlayerPrefs.SetInt("unlockedLvl2", 1);
		PlayerPrefs.SetInt("unlockedLvl3", 2);
		dummyLevelSelect select = null;
		Play("levelSelection", () =>
		{
			select = Add<dummyLevelSelect>("levels");
			select.levelStatus = new int[15];
			select.lockGameObject = new GameObject[15];
			select.BtnGameObject = new GameObject[15];
			// Only indexes 1 to 14 are filled; index 0 stays null.
			for (int i = 1; i < 15; i++)
			{
				select.lockGameObject[i] = Make("lock" + i);
				select.BtnGameObject[i] = Make("level" + i, active: false);
			}
			select.loadingLevel = Make("loading", active: false);
		});
		Assert.True(select.BtnGameObject[2].active);
		Assert.False(select.lockGameObject[2].active);
		Assert.False(select.BtnGameObject[3].active);
		Assert.True(select.lockGameObject[3].active);
		Host.AddScene("BRILALIN 9", () => { });
		// load8 opens BRILALIN 9: the message number is one below the scene number.
		Send("levels", "load8");
		Assert.True(select.loadingLevel.active);
		Host.Step();
		Assert.Equal("BRILALIN 9", Loaded());
	}

	[Fact]
	public void MenuStartShowsLoadingProgressUntilLevelThreeLoads()
	{
		GUIText text = null;
		GameObject bar = null;
		Play("menu", () => Add<Menu>("menu"));
		Host.Step();
		Assert.Equal("menu", Loaded());
		// Filler scenes make build index 3 BRILALIN 3 and index 8 the loader, the scene the menu
		// click is expected to open.
		Play("BRILALIN 3", () => { }, 3);
		Play("loader", () =>
		{
			Loader loader = Add<Loader>("loader");
			loader.loadingText = text = Add<GUIText>("text");
			loader.horizontalBarRequired = true;
			loader.horizontalLoadingBar = bar = Make("bar");
			loader.VerticalLoadingBar = Make("verticalBar");
		}, 8);
		Application.LoadLevel("menu");
		Host.Step();
		// A click 10 pixels off the screen centre starts loading.
		Host.Click(Screen.width / 2, Screen.height / 2 + 10);
		Host.Step(3);
		Assert.Equal("loader", Loaded());
		// Three steps in, progress reads 25 percent and the bar's x scale matches at 0.25. The
		// vertical bar is gone because a horizontal bar is required.
		Assert.Equal("Loading  25%", text.text);
		Assert.Equal(0.25f, bar.transform.localScale.x);
		Assert.Null(GameObject.Find("verticalBar"));
		// Three more steps finish the load, and Loader.levelToLoad holds 3.
		Host.Step(3);
		Assert.Equal("BRILALIN 3", Loaded());
		Assert.Equal(3, Loader.levelToLoad);
	}
}
