/*
 * Builds each scene's objects in code when the engine loads it by name: Build picks Menu, Duo or
 * one of the five maps, and any other name builds nothing. Small helpers make named objects under
 * an optional parent, hide those that start inactive, and make blank named sprites, text labels
 * and buttons with listeners. Each script's fields are set right after AddComponent, and because
 * Engine.Wake returns at once while a scene is loading, Awake runs only after the whole scene is
 * wired.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// Builds in code each scene that the scripts load, with every field wired as the scene would have
	/// it, blank named sprites and clips in place of the art, and a button wired to each handler.
	/// </summary>
	public static class Scenes
	{
		static readonly string[] maps = { "SampleScene", "testingGrounds", "CityMap", "Office", "ArenaGreen" };

		public static void Build(string scene)
		{
			if (scene == "Menu") Menu();
			else if (scene == "Duo") Duo();
			else if (maps.Contains(scene)) Map(Array.IndexOf(maps, scene) >= 2);
		}

		static void Menu()
		{
			Play play = Obj("Play").AddComponent<Play>();
			play.score = Label("HighScore", "0");
			Btn("Play", null, play.PlayBtn);
			Btn("Duo", null, play.DuoBtn);

			ShopButton shop = Obj("ShopButton").AddComponent<ShopButton>();
			// The shop panel starts hidden, and everything given panel as parent is its child, so
			// those stay inactive and off the printed screen until the panel is shown.
			shop.onShop = Inactive(Obj("ShopPanel"));
			Transform panel = shop.onShop.transform;
			Btn("Shop", null, shop.OnShopButton);
			Btn("CloseShop", panel, shop.OnCloseShop);
			shop.Buy = Art("Buy");
			shop.SelectedChoice = Art("SelectedChoice");
			shop.locked = Art("locked");
			shop.player1 = Btn("Jack", panel, shop.OnPlayer1);
			// Only Jack's button starts with a sprite; the other four have none until a script
			// sets one.
			shop.player1.GetComponent<Image>().sprite = shop.Buy;
			shop.player2 = Btn("Rock", panel, shop.OnPlayer2);
			shop.player3 = Btn("Alien", panel, shop.OnPlayer3);
			shop.player4 = Btn("Santa", panel, shop.OnPlayer4);
			shop.player5 = Btn("Sir", panel, shop.OnPlayer5);
			shop.money = Label("Wallet", "0", panel);
			shop.rockPrice = Label("RockPrice", "", panel);
			shop.alienPrice = Label("AlienPrice", "", panel);
			// SantaPrice alone starts with a text; the other price labels start empty.
			shop.santaPrice = Label("SantaPrice", "20", panel);
			shop.sirPrice = Label("SirPrice", "", panel);
			// Select(Art) makes one new sprite per name, in this order.
			Obj("IconPreview", panel).AddComponent<IconPreview>().icons = new[] { "Jack", "Rock", "Alien", "Santa", "Sir" }.Select(Art).ToArray();

			RewardedVideoAd ad = Obj("RewardedVideoAd").AddComponent<RewardedVideoAd>();
			ad.money = shop.money;
			ad.shopbtnscript = shop;
			// Art makes a new sprite on each call, so these are different objects from shop.locked
			// even where the names match.
			ad.locked = Art("locked");
			ad.unlocked = Art("unlocked");
			ad.addBtn = Btn("Ad", null, ad.ShowRUSURE);
			ad.rusure = Inactive(Obj("AreYouSure"));
			// Yes gets two listeners, added in this order: ShowAd, then HideRUSURE.
			Btn("Yes", ad.rusure.transform, ad.ShowAd, ad.HideRUSURE);
			Btn("No", ad.rusure.transform, ad.HideRUSURE);

			AudioManager audio = Obj("AudioManager").AddComponent<AudioManager>();
			// The manager's own object is myAudio and also holds the AudioSource added next.
			audio.myAudio = audio.gameObject;
			audio.gameObject.AddComponent<AudioSource>();
			audio.first = new AudioClip { name = "first" };
			audio.second = new AudioClip { name = "second" };
			audio.isOn = Art("isOn");
			audio.isOf = Art("isOf");
			audio.mIsOn = Art("mIsOn");
			audio.mIsOf = Art("mIsOf");
			audio.myBtn = Btn("Sound", null, audio.PlayAudio);
			audio.myMusic = Btn("Music", null, audio.PlayMusic);

			Obj("Cube").AddComponent<BasicRotation>();
			// In the menu the quit panel gets only Quit and Stay.
			Back(Obj("CheckForBackBtn"), false);
		}

		/// <summary>Play's five maps; CityMap, Office and ArenaGreen lay random grounds from three.</summary>
		static void Map(bool moreGrounds)
		{
			GameObject scripts = Obj("scripts");
			scripts.AddComponent<BackwardsTimer>();
			MapGenerator map = scripts.AddComponent<MapGenerator>();
			DoubleCoinsOneLifeAd dcol = scripts.AddComponent<DoubleCoinsOneLifeAd>();
			// With inGame set, the map's quit panel also gets Menu and Restart.
			Back(scripts, true);
			islandSpawner islands = scripts.AddComponent<islandSpawner>();
			islands.meteor = Inactive(Obj("Island"));
			// The hidden Island is a template; its mover is given a root target at height 20 and z
			// -100.
			islands.meteor.AddComponent<islandMovenet>().tr = Obj("IslandTarget", null, 0, 20, -100);

			Transform anchor = Obj("Anchor").transform;
			GameObject cam = Obj("Main Camera", null, 0, 0, -10);
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			MeteorSpawn meteors = cam.AddComponent<MeteorSpawn>();
			meteors.meteor = Inactive(Obj("Meteor"));
			// The same pattern for the meteor template, with a target at the origin's height and z
			// -100.
			meteors.meteor.AddComponent<MeteorMovement>().tr = Obj("MeteorTarget", null, 0, 0, -100);

			GameObject player = Obj("Player");
			player.tag = "Player";
			player.AddComponent<BoxCollider>();
			player.AddComponent<Rigidbody>();
			player.AddComponent<objectsBackwards>();
			SwipeTut roll = player.AddComponent<SwipeTut>();
			// Swipe goes on the player itself and is handed to SwipeTut.
			roll.swipeControls = player.AddComponent<Swipe>();
			roll.player = player.transform;
			roll.anchor = anchor;
			PlayerCollision crash = player.AddComponent<PlayerCollision>();
			crash.dcol = dcol;
			crash.Score = Label("Score", "0");
			crash.Coins = Label("Coins", "0");
			crash.panel = Inactive(Obj("LosePanel"));
			crash.PanelScore = Label("PanelScore", "", crash.panel.transform);
			crash.PanelCoins = Label("PanelCoins", "", crash.panel.transform);
			crash.Counter = Label("Counter", "", crash.panel.transform);

			map.player = player;
			map.anchor = anchor;
			// MapGenerator and PlayerCollision share the same Score label.
			map.score = crash.Score;
			map.mat = new Material { name = "ground" };
			map.useMoreGrounds = moreGrounds;
			map.prefab = Inactive(Obj("Ground"));
			// Without moreGrounds, grounds is left as MapGenerator has it.
			if (moreGrounds) map.grounds = new[] { "Ground1", "Ground2", "Ground3" }.Select(name => Inactive(Obj(name))).ToArray();
			// Builds 224 obstacle templates, Obstacle0 to Obstacle223, each from its index.
			map.Obstacles = Enumerable.Range(0, 224).Select(Obstacle).ToArray();
		}

		/// <summary>A wall on the player's line and a coin at the same spot, which MapGenerator pulls 50 back.</summary>
		static GameObject Obstacle(int index)
		{
			GameObject obstacle = Inactive(Obj("Obstacle" + index));
			// The wall sits at y -3.2 with a 4 by 4 by 1 collider; since the parent is at the
			// origin with no rotation, these world values equal the local ones.
			Obj("Wall", obstacle.transform, 0, -3.2f, 0).AddComponent<BoxCollider>().size = new Vector3(4, 4, 1);
			GameObject coin = Obj("Collectable", obstacle.transform, 0, -3.2f, 0);
			coin.tag = "Collectable";
			// The coin gets a collider but no Rigidbody.
			coin.AddComponent<BoxCollider>();
			coin.AddComponent<RotatingCollectible>();
			return obstacle;
		}

		/// <summary>Two players side by side, the second a little behind, running at a finish wall.</summary>
		static void Duo()
		{
			GameObject scripts = Obj("scripts");
			scripts.AddComponent<BackwardsTimer>();
			Back(scripts, true);
			for (int i = 1; i <= 2; i++)
			{
				// Player1 is at x -2, z 0; Player2 at x 2, z -2.
				float x = i == 1 ? -2 : 2, z = i == 1 ? 0 : -2;
				// Positions are world positions, so Body lands on its parent's spot: for Player1,
				// world (-2, 0, 0) gives local (0, 0, 0).
				GameObject body = Obj("Body" + i, Obj("Player" + i, null, x, 0, z).transform, x, 0, z);
				body.tag = "Player";
				body.AddComponent<BoxCollider>();
				body.AddComponent<Rigidbody>();
				body.AddComponent<objectsBackwards>();
			}
			GameObject finish = Obj("Finish", null, 0, 0, 50);
			// The finish wall is at z 50, 10 wide and 4 high.
			finish.AddComponent<BoxCollider>().size = new Vector3(10, 4, 1);
			LoseDuoScript lose = finish.AddComponent<LoseDuoScript>();
			lose.panel = Inactive(Obj("LosePanel"));
			Label("GameOver", "game over", lose.panel.transform);
		}

		/// <summary>CheckForBackBtn with its quit panel: Quit and Stay, and in a game Menu and Restart.</summary>
		static void Back(GameObject holder, bool inGame)
		{
			CheckForBackBtn back = holder.AddComponent<CheckForBackBtn>();
			back.quitPanel = Inactive(Obj("QuitPanel"));
			Btn("Quit", back.quitPanel.transform, back.onQuit);
			Btn("Stay", back.quitPanel.transform, back.onStay);
			if (inGame)
			{
				Btn("Menu", back.quitPanel.transform, back.onMenu);
				Btn("Restart", back.quitPanel.transform, back.onRestart);
			}
		}

		static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
		{
			GameObject g = new GameObject(name);
			// SetParent keeps the world placement, and the position is set after it, so x, y and z
			// are world coordinates, not offsets from the parent.
			g.transform.SetParent(parent);
			g.transform.position = new Vector3(x, y, z);
			return g;
		}

		/// <summary>Panels start hidden; prefabs stay hidden and out of the game, and Instantiate makes active copies.</summary>
		static GameObject Inactive(GameObject g)
		{
			// Hiding keeps the object and its children out of FindObjectsOfType, GameObject.Find
			// and the engine's Start pass.
			g.SetActive(false);
			return g;
		}

		static Sprite Art(string name) => new Sprite { name = name };

		static Text Label(string name, string text, Transform parent = null)
		{
			Text label = Obj(name, parent).AddComponent<Text>();
			label.text = text;
			return label;
		}

		static GameObject Btn(string name, Transform parent, params Action[] handlers)
		{
			GameObject g = Obj(name, parent);
			// Every button has an Image, so Screen prints it as [name], marked locked when not
			// interactable.
			g.AddComponent<Image>();
			Button button = g.AddComponent<Button>();
			// Listeners run in the order the handlers are given.
			foreach (Action handler in handlers) button.onClick.AddListener(handler);
			return g;
		}
	}
}
