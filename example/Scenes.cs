// Builds the Loader and Level1 scenes in code, as Unity would load them from their editor files
// (shared/scene.md): every object, component, serialized field, layer and clip. All game logic
// stays in src/.
using System.Collections.Generic;
using System.Linq;
using SampleClassLibrary;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Register must run before any Host.LoadScene call, because Host looks scenes up by name in its
/// dictionary and an unregistered name throws KeyNotFoundException.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Layer indices go both to GameObject.layer through Box and to bit masks such as 1 &lt;&lt;
	/// UI, which is 32. Only the pairs listed in BuildLevel1 collide, so a new layer meets nothing
	/// until it is added there.
	/// </summary>
	public const int UI = 5, Ball = 8, Enemy = 9, PlayerZone = 10, Border = 11, Coin = 12, Body = 13;

	/// <summary>
	/// Registers both scenes, the screen and the store listing.
	/// </summary>
	public static void Register ()
	{
		// Host.Visible turns viewport points into pixels with these sizes and drops anything
		// outside 0..1280 by 0..720. Every uGUI position below is in the same pixel space.
		Host.SetScreen (1280, 720);
		// Loader is a single object holding SC_Loader; the build delegate runs only when
		// Host.LoadScene is called with that name.
		Host.RegisterScene ("Loader", () => new GameObject ("Loader").AddComponent<SC_Loader> ());
		Host.RegisterScene ("Level1", BuildLevel1);
		// The store lists 13 character SKUs and 15 ball SKUs. GetPrice returns null and Purchase
		// never pays for an SKU not listed, so these names and counts must match the SKU lists
		// given to SC_PurchaseManager and the shop sizes passed to FillShop.
		for (int i = 0; i < 13; i++) InAppStore.AddProduct ("char_" + i, "0.99 €");
		for (int i = 0; i < 15; i++) InAppStore.AddProduct ("ball_" + i, "0.49 €");
		InAppStore.AddProduct ("remove_ads", "1.99 €");
	}

	/// <summary>
	/// Host.LoadScene holds Enable while this runs, so no Awake or OnEnable fires until every field
	/// below is set. Behaviours on active objects are then woken in the order they were added, and
	/// objects left inactive are not woken at load.
	/// </summary>
	static void BuildLevel1 ()
	{
		// Each entry is a pair of layers that may collide; order inside a pair does not matter.
		int[][] Li_Meet = { new[] { Ball, Enemy }, new[] { Ball, PlayerZone }, new[] { Ball, Border }, new[] { Coin, Body } };
		for (int a = 0; a < 32; a++)
		{
			for (int b = 0; b < 32; b++)
			{
				// Every pair is checked in both orders, so the matrix stays symmetric. For
				// example, a = 8 and b = 9 match Ball and Enemy and are not ignored, while 9 with
				// 9 matches nothing, so enemies ignore each other.
				Physics2D.IgnoreLayerCollision (a, b, !Li_Meet.Any (m => (m[0] == a && m[1] == b) || (m[0] == b && m[1] == a)));
			}
		}

		// The camera sits at local zero under a parent at z -10: SC_CameraSystem ends a shake at
		// local zero.
		GameObject GA_Camera = Make ("Main Camera", new Vector3 (0f, 0f, -10f), Make ("CameraParent", new Vector3 (0f, 0f, -10f)).transform);
		Camera _Cam = GA_Camera.AddComponent<Camera> ();
		// In Unity an orthographic size is half the view height, so the view is 10 world units
		// tall.
		_Cam.orthographicSize = 5f;

		// SC_UIManager first: its fields are set at the end, once the menus exist.
		SC_UIManager _UI = Make ("UIManager", Vector3.zero).AddComponent<SC_UIManager> ();

		// The hero and the ball.
		GameObject GA_Hero = Make ("Hero", new Vector3 (-5.5f, -4f, 0f));
		// Sprites from Resources are listed by Host.Visible under this path rather than a name.
		Sprite Spr_Run = Resources.Load<Sprite> ("Characters/12/HeroRun_0");
		GA_Hero.AddComponent<SpriteRenderer> ().sprite = Spr_Run;
		Animator Anim_Hero = GA_Hero.AddComponent<Animator> ();
		// The controller and the death collider drive the same Animator that holds the clips added
		// below.
		GA_Hero.AddComponent<SC_CharacterController> ()._AnimPlayer = Anim_Hero;
		GA_Hero.AddComponent<SC_CharacterAnimationReskin> ().spriteSheetName = "12";
		// The hit zone sits 1.2 units in front of the hero; Make takes a world position, so the
		// parent does not shift it.
		GameObject GA_HitZone = Make ("HitZone", new Vector3 (-4.3f, -4f, 0f), GA_Hero.transform);
		// The hit zone and the death zone share the PlayerZone layer, which meets only Ball.
		Box (GA_HitZone, new Vector2 (1.6f, 2f), PlayerZone);
		SC_PlayerHitCollider _Hit = GA_HitZone.AddComponent<SC_PlayerHitCollider> ();
		_Hit.Part_SuperPunch = GA_HitZone.AddComponent<ParticleSystem> ();
		GameObject GA_DeathZone = Make ("DeathZone", GA_Hero.transform.position, GA_Hero.transform);
		Box (GA_DeathZone, new Vector2 (1f, 2f), PlayerZone);
		GA_DeathZone.AddComponent<SC_PlayerDeathCollider> ().PlayerAnimator = Anim_Hero;
		// Body is the one hero part on the Body layer, so only coins touch it.
		Box (Make ("Body", GA_Hero.transform.position, GA_Hero.transform), new Vector2 (1f, 2f), Body);
		Anim_Hero.AddClip (new AnimationClip ("HeroRun", 0.5f, true).Sprite (0f, Spr_Run));
		// HeroPunch does not loop and goes back to HeroRun after 0.3 s. Its keys open b_TimeFrame
		// from 0 to 0.25 s and b_SuperTimeFrame from 0.05 to 0.12 s; at 1/60 s frames that inner
		// window lasts about four frames.
		Anim_Hero.AddClip (new AnimationClip ("HeroPunch", 0.3f, false, "HeroRun")
			.Sprite (0f, Resources.Load<Sprite> ("Characters/12/HeroPunch_0"))
			.Key (0f, _ => _Hit.b_TimeFrame = true)
			.Key (0.05f, _ => _Hit.b_SuperTimeFrame = true)
			.Key (0.12f, _ => _Hit.b_SuperTimeFrame = false)
			.Key (0.25f, _ => _Hit.b_TimeFrame = false));
		// The death sprite comes from a separate Resources folder, "12D".
		Anim_Hero.AddClip (new AnimationClip ("HeroDeath", 0.5f).Sprite (0f, Resources.Load<Sprite> ("Characters/12D/HeroDeath_0")));

		// The ball starts about 1.1 units ahead of the hit zone, at the same height band.
		GameObject GA_Ball = Make ("Ball", new Vector3 (-3.19f, -4.4f, 0f));
		Sprite Spr_Ball = Resources.Load<Sprite> ("Balls/Balls/0Ball");
		GA_Ball.AddComponent<SpriteRenderer> ().sprite = Spr_Ball;
		Animator Anim_Ball = GA_Ball.AddComponent<Animator> ();
		Anim_Ball.AddClip (new AnimationClip ("Idle", 0.2f, true).Sprite (0f, Spr_Ball));
		// Punch and SuperPunch reuse the idle sprite and return to Idle after 0.2 s.
		Anim_Ball.AddClip (new AnimationClip ("Punch", 0.2f, false, "Idle").Sprite (0f, Spr_Ball));
		Anim_Ball.AddClip (new AnimationClip ("SuperPunch", 0.2f, false, "Idle").Sprite (0f, Spr_Ball));
		SC_Ball _Ball = GA_Ball.AddComponent<SC_Ball> ();
		_Ball.AnimBall = Anim_Ball;
		// Show returns the renderer, so .gameObject gives the FireBall child. It is switched off
		// next, so it is not woken or listed at load.
		_Ball.GA_FireBall = Show (Make ("FireBall", GA_Ball.transform.position, GA_Ball.transform), "FireBall").gameObject;
		_Ball.GA_FireBall.SetActive (false);
		GA_Ball.AddComponent<SC_BallAnimationReskin> ();
		// The Ball layer meets Enemy, PlayerZone and Border.
		Box (GA_Ball, new Vector2 (0.5f, 0.5f), Ball);

		// The two shops.
		GameObject GA_CharShop = Panel ("CharacterShop", null, Vector2.zero, new Vector2 (1280f, 720f));
		SC_ShopSelection _CharShop = GA_CharShop.AddComponent<SC_ShopSelection> ();
		// The method groups bind to the shop instance just added; the listeners can exist before
		// Awake because they are only invoked on a tap.
		Text Text_CharPrice = FillShop (_CharShop, GA_CharShop, 13, "Hero ", _CharShop.ChooseCharacter, _CharShop.BuyCharacter);
		GameObject GA_BallShop = Panel ("BallShop", null, Vector2.zero, new Vector2 (1280f, 720f));
		SC_BallShop _BallShop = GA_BallShop.AddComponent<SC_BallShop> ();
		Text Text_BallPrice = FillShop (_BallShop, GA_BallShop, 15, "Ball ", _BallShop.ChooseBall, _BallShop.BuyBall);

		// SC_Manager and the other managers.
		GameObject GA_Manager = Make ("Manager", Vector3.zero);
		GA_Manager.AddComponent<SC_Manager> ();
		Make ("SaveSystem", Vector3.zero).AddComponent<SC_ManagerSaveSystem> ();
		SC_ManagerButton _Buttons = Make ("ButtonManager", Vector3.zero).AddComponent<SC_ManagerButton> ();
		_Buttons.List_Camera = new[] { _Cam };
		// This mask holds only the UI layer, which WorldButton puts every world button on.
		_Buttons._LM = 1 << UI;
		_Buttons.b_EnablePhysics2D = true;
		Make ("TimeManager", Vector3.zero).AddComponent<SC_TimeManager> ();
		GameObject GA_Sound = Make ("SoundManager", Vector3.zero);
		GA_Sound.AddComponent<AudioSource> ();
		List<string> Li_SoundNames = new List<string> { "Button", "FrappeE", "FrappeJ", "FrappeFarpaitJ", "WooshJ", "MortJ", "MortE", "Casino", "Coin" };
		// Nine named effects plus Ennemy0 to Ennemy7 give 17 entries. The enemy names match the
		// s_SoundName that EnemyPrefab sets.
		Li_SoundNames.AddRange (Enumerable.Range (0, 8).Select (i => "Ennemy" + i));
		GA_Sound.AddComponent<SC_SoundManager> ().Li_SoundEffects = Li_SoundNames
			.Select (n => new SoundEffect { s_SoundEffectName = n, Audio_Clip = new AudioClip { name = n } }).ToList ();
		Make ("AdsManager", Vector3.zero).AddComponent<SC_AdsManager> ();
		GameObject GA_Purchase = Make ("PurchaseManager", Vector3.zero);
		SC_PurchaseManager _Purchase = GA_Purchase.AddComponent<SC_PurchaseManager> ();
		// Each SKU maps to its index as a string, so char_4 maps to "4".
		_Purchase.Li_CharSkusToIds = Enumerable.Range (0, 13).Select (i => new InAppPurchases { s_Sku = "char_" + i, s_ID = i.ToString () }).ToList ();
		_Purchase.Li_BallSkusToIds = Enumerable.Range (0, 15).Select (i => new InAppPurchases { s_Sku = "ball_" + i, s_ID = i.ToString () }).ToList ();
		_Purchase.s_RemoveAdsSku = "remove_ads";
		// Both price texts come from FillShop, so SC_PurchaseManager writes into the labels the
		// shops show.
		_Purchase.text_CharPrice = Text_CharPrice;
		_Purchase.text_BallPrice = Text_BallPrice;
		GameObject GA_Social = Make ("SocialManager", Vector3.zero);
		SC_SocialManager _Social = GA_Social.AddComponent<SC_SocialManager> ();
		_Social.s_LeaderboardID = "best_distance";
		_Social.Li_KillAchievements = new[] { 10, 100, 1000 }.Select (i => new Achievement { s_ID = "kills_" + i, i_Target = i }).ToList ();
		_Social.Li_HeroAchievements = new[] { 3, 13 }.Select (i => new Achievement { s_ID = "heroes_" + i, i_Target = i }).ToList ();
		// Both languages list their four texts in the same order, so an index means the same text
		// in either.
		Make ("LangageManager", Vector3.zero).AddComponent<SC_LangageManager> ().Li_Languages = new List<LanguageClass>
		{
			new LanguageClass { s_Langage = "English", Li_S_Texts = new List<string> { "Play", "Shop", "Best", "Credits" } },
			new LanguageClass { s_Langage = "French", Li_S_Texts = new List<string> { "Jouer", "Boutique", "Meilleur", "Crédits" } },
		};
		SC_HUD _HUD = Make ("HUDManager", Vector3.zero).AddComponent<SC_HUD> ();
		// Six life bar sprites, LifeBar0 to LifeBar5. The bar prefab shows the last one and is
		// kept inactive.
		_HUD.Li_SprLifeBars = Enumerable.Range (0, 6).Select (i => new Sprite ("LifeBar" + i)).ToList ();
		_HUD.GA_BarPrefab = Show (Make ("LifeBar", Vector3.zero), "LifeBar5").gameObject;
		_HUD.GA_BarPrefab.SetActive (false);
		_HUD.GA_Texts = Panel ("HUD", null, Vector2.zero, new Vector2 (1280f, 720f));
		// The score label is a child of the HUD panel, centred near the top of the screen.
		Text Text_Score = Label (Panel ("Score", _HUD.GA_Texts.transform, new Vector2 (640f, 680f), new Vector2 (200f, 50f)), "0m");
		SC_EnnemyGenerator _Generator = Make ("EnnemyGenerator", Vector3.zero).AddComponent<SC_EnnemyGenerator> ();
		// Enemies start at x 12, past the right border at 9.5.
		_Generator.V2_StartPosition = new Vector2 (12f, -4f);
		_Generator.T_Ennemis = Make ("Ennemis", Vector3.zero).transform;
		// Each of the eight prefabs is inactive, so none is woken at scene load.
		_Generator.Li_EnnemiesClass = Enumerable.Range (0, 8).Select (i => new EnmiesClass { GA_Prefab = EnemyPrefab (i), f_Count = 6 }).ToList ();
		SC_BackgroundSystem _Background = Make ("BackgroundSystem", Vector3.zero).AddComponent<SC_BackgroundSystem> ();
		// These renderers start with no sprite, so Host.Visible skips them. Their z values order
		// them back to front: sky at 5, sun at 4, grounds at 1.
		_Background.SprR_Sky = Show (Make ("Sky", new Vector3 (0f, 0f, 5f)), null);
		_Background.SprR_Sun = Show (Make ("Sun", new Vector3 (6f, 3.5f, 4f)), null);
		_Background.SprR_Ground = Show (Make ("Ground", new Vector3 (-4.5f, -4.6f, 1f)), null);
		_Background.SprR_Ground2 = Show (Make ("Ground2", new Vector3 (4.5f, -4.6f, 1f)), null);
		_Background.Li_Layers = new List<Layers> ();
		for (int i = 1; i <= 4; i++)
		{
			GameObject GA_Item = Show (Make ("Layer" + i + "Item", Vector3.zero), null).gameObject;
			// The item prefab is inactive; each layer's three transform lists start empty.
			GA_Item.SetActive (false);
			_Background.Li_Layers.Add (new Layers
			{
				T_Layer = Make ("Layer" + i, Vector3.zero).transform, ObjectPrefab = GA_Item,
				Li_T_TotalTransforms = new List<Transform> (), Li_T_AvailableTransforms = new List<Transform> (), Li_T_UsedTransforms = new List<Transform> (),
			});
		}
		// Slow layers wait longer between sprites, so no layer needs more than its pool of 10
		// on screen at once.
		float[] Li_Speeds = { 0.5f, 1f, 2f, 3.5f };
		Vector2[] Li_Delays = { new Vector2 (6f, 9f), new Vector2 (3f, 5f), new Vector2 (1.5f, 3f), new Vector2 (1f, 3f) };
		float[] Li_Heights = { 3f, -1f, -2.5f, -4.2f };
		// All three configs are the same: layer i takes entry i of the speed, delay and height
		// arrays.
		_Background.Li_BackgroundsConfigs = Enumerable.Range (0, 3).Select (c => new BackgroundConfig
		{
			Li_Layers = Enumerable.Range (0, 4).Select (i => new LayersConfig
			{
				f_LayerSpeed = Li_Speeds[i], V2_Delay = Li_Delays[i], V2_StartPosition = new Vector2 (12f, Li_Heights[i]),
			}).ToList (),
		}).ToList ();
		GameObject GA_OpenStore = Make ("OpenStore", Vector3.zero);
		GA_OpenStore.AddComponent<SC_OpenStore> ();

		// The rest: borders, the world coin, coin burst, gift, casino, menus, cross promo, tap hint.
		GameObject GA_Left = Make ("LeftBorder", new Vector3 (-9.5f, 0f, 0f));
		// The borders sit half a unit beyond the edges of the 1280 by 720 view, and their 12-unit
		// boxes cover its full height. The Border layer meets only Ball.
		Box (GA_Left, new Vector2 (1f, 12f), Border);
		GA_Left.AddComponent<SC_BorderScreenTrigger> ().b_LeftBorder = true;
		GameObject GA_Right = Make ("RightBorder", new Vector3 (9.5f, 0f, 0f));
		Box (GA_Right, new Vector2 (1f, 12f), Border);
		GA_Right.AddComponent<SC_BorderScreenTrigger> ();

		GameObject GA_Coin = Make ("Coin", new Vector3 (12f, -4f, 0f));
		// V3_StartPos repeats the coin's spawn point at x 12.
		GA_Coin.AddComponent<SC_Coin> ().V3_StartPos = new Vector3 (12f, -4f, 0f);
		Show (GA_Coin, "Coin");
		Box (GA_Coin, new Vector2 (0.6f, 0.6f), Coin);

		GameObject GA_CoinCanvas = Panel ("CoinCanvas", null, Vector2.zero, new Vector2 (1280f, 720f));
		SC_CoinManager _Coins = GA_CoinCanvas.AddComponent<SC_CoinManager> ();
		_Coins._Cam = _Cam;
		// The canvas was built by Panel, so its transform is a RectTransform and the cast holds.
		_Coins._Canvas = (RectTransform)GA_CoinCanvas.transform;
		_Coins.AC_Curve = AnimationCurve.Linear (0f, 0f, 1f, 1f);
		_Coins.GA_PrefabCoin = Panel ("UICoin", GA_CoinCanvas.transform, Vector2.zero, new Vector2 (40f, 40f), "Coin");
		// The UI coin prefab is inactive under the canvas.
		_Coins.GA_PrefabCoin.SetActive (false);
		_Coins.RectT_FixedCoinDestination = (RectTransform)Panel ("CoinDestination", GA_CoinCanvas.transform, new Vector2 (90f, 670f), new Vector2 (40f, 40f)).transform;
		// The counter shares the destination's rect but carries a Coin image.
		_Coins.Text_Coins = (RectTransform)Panel ("CoinCounter", GA_CoinCanvas.transform, new Vector2 (90f, 670f), new Vector2 (40f, 40f), "Coin").transform;

		SC_GiftManager _Gift = Make ("GiftManager", Vector3.zero).AddComponent<SC_GiftManager> ();
		// The gift panel has zero size at screen centre; its children are placed relative to that
		// point.
		_Gift.GA_GiftSystem = Panel ("GiftPanel", null, new Vector2 (640f, 360f), Vector2.zero);
		_Gift.RectT_Gift = (RectTransform)Tap ("GiftButton", _Gift.GA_GiftSystem.transform, new Vector2 (0f, -200f), new Vector2 (220f, 90f), "Gift", _Gift.GetGift).transform;
		_Gift.Text_GiftText = Label (Panel ("GiftText", _Gift.GA_GiftSystem.transform, new Vector2 (0f, -130f), new Vector2 (300f, 50f)), "Gift ready!");
		// GiftText and GiftCoins share one rect.
		_Gift.Text_Coins = Label (Panel ("GiftCoins", _Gift.GA_GiftSystem.transform, new Vector2 (0f, -130f), new Vector2 (300f, 50f)), "");

		GameObject GA_Casino = Panel ("Casino", null, Vector2.zero, new Vector2 (1280f, 720f));
		SC_CasinoSystem _Casino = GA_Casino.AddComponent<SC_CasinoSystem> ();
		GameObject GA_Slot = Panel ("CasinoAnim", GA_Casino.transform, new Vector2 (640f, 420f), new Vector2 (300f, 300f), "Slot");
		_Casino.CasinoAnimator = GA_Slot.AddComponent<Animator> ();
		// The casino clip lasts 4 s, does not loop and names no follow-up clip.
		_Casino.CasinoAnimator.AddClip (new AnimationClip ("CasinoAnim", 4f));
		_Casino.BuyButton = Tap ("Buy", GA_Casino.transform, new Vector2 (640f, 150f), new Vector2 (240f, 90f), "Buy", _Casino.BuyRandomCharBall).gameObject;
		// BuyGrey covers the Buy rect but has no Button, and ButtonAt sees only Button components,
		// so it does not block taps on Buy.
		_Casino.BuyButtonGrey = Panel ("BuyGrey", GA_Casino.transform, new Vector2 (640f, 150f), new Vector2 (240f, 90f), "BuyGrey");
		_Casino.BackButton = Tap ("Back", GA_Casino.transform, new Vector2 (120f, 80f), new Vector2 (160f, 80f), "Back", _UI.HideCasinoSystem).gameObject;
		_Casino.GA_ButterHero = Panel ("Prize", GA_Casino.transform, Vector2.zero, new Vector2 (1280f, 720f));
		// An empty sprite name gives an Image with no sprite, which Host.Visible still lists as an
		// image while enabled and opaque.
		_Casino.Img_RendHero = Panel ("PrizeImage", _Casino.GA_ButterHero.transform, new Vector2 (640f, 420f), new Vector2 (256f, 256f), "").GetComponent<Image> ();
		_Casino.TXT_GiftName = Label (Panel ("PrizeName", _Casino.GA_ButterHero.transform, new Vector2 (640f, 250f), new Vector2 (300f, 50f)), "");
		_Casino.GA_NewText = Label (Panel ("New", _Casino.GA_ButterHero.transform, new Vector2 (800f, 520f), new Vector2 (100f, 50f)), "New!").gameObject;
		Tap ("GoToShop", _Casino.GA_ButterHero.transform, new Vector2 (640f, 110f), new Vector2 (240f, 90f), "GoToShop", _Casino.GoToShop);
		// The prize panel starts hidden, with its GoToShop button inside it.
		_Casino.GA_ButterHero.SetActive (false);
		_Casino.Img_WhiteScreen = Panel ("WhiteScreen", GA_Casino.transform, new Vector2 (640f, 360f), new Vector2 (1280f, 720f), "White").GetComponent<Image> ();
		// The GameObject stays active; only the Image is switched off.
		_Casino.Img_WhiteScreen.enabled = false;
		Text Text_CasinoCoins = Label (Panel ("Coins", GA_Casino.transform, new Vector2 (1180f, 680f), new Vector2 (150f, 50f)), "");

		GameObject GA_StartMenu = Make ("StartMenu", Vector3.zero);
		// The button sends the message name to the target object, here StartLevel to the object
		// holding SC_Manager.
		WorldButton (GA_StartMenu, "Play", new Vector3 (0f, 0.5f, 0f), new Vector2 (3f, 1.2f), GA_Manager, "StartLevel");
		WorldButton (GA_StartMenu, "Shop", new Vector3 (-3f, -1.5f, 0f), new Vector2 (2f, 1.2f), _UI.gameObject, "ShowStoreCharSelectionScreen");
		// The two Casino renderers, from the start menu and the game-over menu, are handed to
		// SC_UIManager in this order.
		SpriteRenderer SprR_Casino0 = WorldButton (GA_StartMenu, "Casino", new Vector3 (3f, -1.5f, 0f), new Vector2 (2f, 1.2f), _UI.gameObject, "ShowCasinoScreen").GetComponent<SpriteRenderer> ();
		TextMesh TM_Coins0 = Word (GA_StartMenu, "Coins", new Vector3 (-7f, 4.3f, 0f), "");

		GameObject GA_GameOver = Make ("GameOverMenu", Vector3.zero);
		Word (GA_GameOver, "GameOver", new Vector3 (0f, 3.2f, 0f), "GAME OVER");
		TextMesh TM_HighScore = Word (GA_GameOver, "HighScore", new Vector3 (0f, 2.2f, 0f), "");
		WorldButton (GA_GameOver, "Replay", new Vector3 (0f, 0.5f, 0f), new Vector2 (3f, 1.2f), GA_Manager, "ResetLevel");
		WorldButton (GA_GameOver, "Shop", new Vector3 (-3f, -1.5f, 0f), new Vector2 (2f, 1.2f), _UI.gameObject, "ShowStoreCharSelectionScreen");
		SpriteRenderer SprR_Casino1 = WorldButton (GA_GameOver, "Casino", new Vector3 (3f, -1.5f, 0f), new Vector2 (2f, 1.2f), _UI.gameObject, "ShowCasinoScreen").GetComponent<SpriteRenderer> ();
		TextMesh TM_Coins1 = Word (GA_GameOver, "Coins", new Vector3 (-7f, 4.3f, 0f), "");

		GameObject GA_Icons = Make ("Icons", Vector3.zero);
		SC_Button _Options = WorldButton (GA_Icons, "Options", new Vector3 (7.8f, 4f, 0f), new Vector2 (1f, 1f), _UI.gameObject, "ShowOptionIcons");
		// Each row gives an icon name and a message, and Li_IconReceivers gives that row's
		// receiver at the same index, so the two arrays must stay the same length and order.
		string[,] Li_IconTargets =
		{
			{ "Achievements", "ShowAchievements" }, { "Leaderboard", "ShowLeaderboard" }, { "Share", "ShareScore" },
			{ "RemoveAds", "TryRemoveAds" }, { "Credits", "ShowCreditsScreen2" }, { "Rate", "OpenUrlAndroid" },
		};
		GameObject[] Li_IconReceivers = { GA_Social, GA_Social, GA_Social, GA_Purchase, _UI.gameObject, GA_OpenStore };
		List<Transform> Li_Icons = new List<Transform> ();
		for (int i = 0; i < Li_IconReceivers.Length; i++)
		{
			// The icons step down by 1.2 units from y 2.8, so the six land at 2.8, 1.6, 0.4, -0.8,
			// -2.0 and -3.2, under Options.
			Li_Icons.Add (WorldButton (_Options.gameObject, Li_IconTargets[i, 0], new Vector3 (7.8f, 2.8f - 1.2f * i, 0f), new Vector2 (1f, 1f), Li_IconReceivers[i], Li_IconTargets[i, 1]).transform);
		}

		GameObject GA_Credits = Panel ("CreditsScreen", null, new Vector2 (640f, 360f), new Vector2 (1280f, 720f));
		Label (Panel ("CreditsText", GA_Credits.transform, new Vector2 (0f, 100f), new Vector2 (800f, 300f)), "Credits: code, art and sound by the team. Thanks for playing!");
		// A lambda is used because ShowCreditsScreen takes a bool and UnityAction takes none.
		Tap ("Back", GA_Credits.transform, new Vector2 (0f, -260f), new Vector2 (200f, 80f), "Back", () => _UI.ShowCreditsScreen (false));

		GameObject GA_Promo = Panel ("CrossPromo", null, new Vector2 (640f, 360f), new Vector2 (1280f, 720f), "PromoBackground");
		SC_CrossPromoSystem _Promo = GA_Promo.AddComponent<SC_CrossPromoSystem> ();
		_Promo.I_BackGround = GA_Promo.GetComponent<Image> ();
		// Black at 0.8 alpha, so Host.Visible lists it while its alpha stays above zero.
		_Promo.I_BackGround.color = new Color (0f, 0f, 0f, 0.8f);
		_Promo.I_Banner = Tap ("Banner", GA_Promo.transform, Vector2.zero, new Vector2 (800f, 400f), "PromoBanner", _Promo.OpenStore).GetComponent<Image> ();
		Tap ("Close", GA_Promo.transform, new Vector2 (420f, 220f), new Vector2 (80f, 80f), "Close", _Promo.CloseAd);

		GameObject GA_Tuto = Make ("Tuto", new Vector3 (2f, 1f, 0f));
		SC_Tuto _Tuto = GA_Tuto.AddComponent<SC_Tuto> ();
		_Tuto.SprRendTap = Show (Make ("Tap", GA_Tuto.transform.position, GA_Tuto.transform), "Tap");
		_Tuto.SprThumb = Show (Make ("Thumb", new Vector3 (2.5f, 0.5f, 0f), GA_Tuto.transform), "Thumb");
		_Tuto.T_Thumb = _Tuto.SprThumb.transform;
		_Tuto.SprRendTap.enabled = false;
		// Both tutorial renderers start disabled, so nothing of the tutorial is listed at load.
		_Tuto.SprThumb.enabled = false;

		SC_ElementPosition _Position = _Options.gameObject.AddComponent<SC_ElementPosition> ();
		_Position._Cam = _Cam;
		_Position.V2_Position = new Vector2 (0.94f, 0.9f);
		SC_LayerOrder _HeroOrder = GA_Hero.AddComponent<SC_LayerOrder> ();
		_HeroOrder.s_SortingLayerName = "Characters";
		_HeroOrder.i_SortingOrder = 1;
		SC_LayerOrder _BallOrder = GA_Ball.AddComponent<SC_LayerOrder> ();
		_BallOrder.s_SortingLayerName = "Characters";
		// Both use the Characters sorting layer, with the ball at order 2, drawn above the hero at
		// 1.
		_BallOrder.i_SortingOrder = 2;
		GA_Camera.AddComponent<SC_CameraSystem> ();

		// These fields are set last, once every menu and text they point at exists.
		_UI.GA_GameOverMenu = GA_GameOver;
		_UI.GA_Icons = GA_Icons;
		_UI.Li_GA_StartMenu = new List<GameObject> { GA_StartMenu };
		_UI.Text_HighScore = TM_HighScore;
		_UI.Text_Score46 = Text_Score;
		// This coin text lives inside the character shop panel.
		_UI.Text_Coins46 = Label (Panel ("Coins", GA_CharShop.transform, new Vector2 (1180f, 680f), new Vector2 (150f, 50f)), "");
		_UI.Text_Coins462 = Text_CasinoCoins;
		// The two TextMesh coin counters come from the start menu and the game-over menu.
		_UI.Li_TMeshCoins = new List<TextMesh> { TM_Coins0, TM_Coins1 };
		_UI.Li_T_Icons = Li_Icons;
		_UI.AC_Curve = AnimationCurve.Linear (0f, 0f, 1f, 1f);
		_UI.GA_CreditsScreen = GA_Credits;
		_UI.GA_CharSelectionScreen = GA_CharShop;
		_UI.GA_BallStore = GA_BallShop;
		_UI.GA_CasinoSystem = GA_Casino;
		_UI.Li_SpRendCasinoButton = new List<SpriteRenderer> { SprR_Casino0, SprR_Casino1 };
		_UI.Li_GiftSprite = new List<Sprite> { new Sprite ("CasinoLocked"), new Sprite ("CasinoOpen"), new Sprite ("CasinoOpen2") };
	}

	/// <summary>
	/// A carousel of items named "0".."count-1", their names and white sprites, the name text
	/// (holding the first item's name, the one the shop starts at) and price text, and the Play
	/// and Buy buttons; returns the price text.
	/// </summary>
	static Text FillShop (dynamic _Shop, GameObject GA_Shop, int i_Count, string s_ItemName, UnityAction Choose, UnityAction Buy)
	{
		// _Shop is dynamic, so each member below is bound by name at run time. A shop type without
		// one of them throws when the scene is built, not at compile time.
		GameObject GA_View = Panel ("View", GA_Shop.transform, new Vector2 (640f, 420f), Vector2.zero);
		RectTransform RectT_Caroussel = (RectTransform)Panel ("Caroussel", GA_View.transform, Vector2.zero, Vector2.zero).transform;
		_Shop.RectT_Caroussel = RectT_Caroussel;
		_Shop.Li_CarousselElements = Enumerable.Range (0, i_Count)
			.Select (i => (RectTransform)Panel (i.ToString (), RectT_Caroussel, Vector2.zero, new Vector2 (128f, 128f), "Locked").transform).ToList ();
		_Shop.Li_NameElements = Enumerable.Range (0, i_Count).Select (i => s_ItemName + i).ToList ();
		// The trim drops the trailing space, so "Hero " gives HeroWhite0 to HeroWhite12.
		_Shop.Li_WhiteSprites = Enumerable.Range (0, i_Count).Select (i => new Sprite (s_ItemName.Trim () + "White" + i)).ToList ();
		_Shop.ACurve = AnimationCurve.Linear (0f, 0f, 1f, 1f);
		// The name starts at item 0, such as "Hero 0".
		_Shop.Txt_Name = Label (Panel ("Name", GA_Shop.transform, new Vector2 (640f, 250f), new Vector2 (300f, 50f)), s_ItemName + 0);
		Text Txt_PriceBuy = Label (Panel ("Price", GA_Shop.transform, new Vector2 (640f, 200f), new Vector2 (300f, 50f)), "");
		_Shop.Txt_PriceBuy = Txt_PriceBuy;
		_Shop.GA_PlayButton = Tap ("Play", GA_Shop.transform, new Vector2 (640f, 110f), new Vector2 (240f, 90f), "Play", Choose).gameObject;
		// Play and Buy share one rect. Buy starts inactive, so ButtonAt finds only Play there
		// until Buy is shown.
		_Shop.GA_BuyButton = Tap ("Buy", GA_Shop.transform, new Vector2 (640f, 110f), new Vector2 (240f, 90f), "Buy", Buy).gameObject;
		_Shop.GA_BuyButton.SetActive (false);
		return Txt_PriceBuy;
	}

	static GameObject EnemyPrefab (int i_Type)
	{
		GameObject GA_Enemy = Make ("Enemy" + i_Type, Vector3.zero);
		SpriteRenderer SprR_Enemy = Show (GA_Enemy, "Enemy" + i_Type + "_Walk");
		Animator Anim_Enemy = GA_Enemy.AddComponent<Animator> ();
		Anim_Enemy.AddClip (new AnimationClip ("Walk", 0.5f, true).Sprite (0f, SprR_Enemy.sprite));
		Anim_Enemy.AddClip (new AnimationClip ("Death", 0.5f).Sprite (0f, new Sprite ("Enemy" + i_Type + "_Death")));
		SC_Ennemy _Enemy = GA_Enemy.AddComponent<SC_Ennemy> ();
		// Types 0 and 1 get 2 lives, types 2 to 4 get 3, and types 5 to 7 get 4.
		_Enemy.i_StartLife = i_Type < 2 ? 2 : (i_Type < 5 ? 3 : 4);
		_Enemy.EnnemyAnimator = Anim_Enemy;
		_Enemy.SprRenderer = SprR_Enemy;
		_Enemy.s_SoundName = "Ennemy" + i_Type;
		Box (GA_Enemy, new Vector2 (1f, 2f), Enemy);
		// The prefab is inactive, so it is neither woken nor listed at scene load.
		GA_Enemy.SetActive (false);
		return GA_Enemy;
	}

	static GameObject Make (string s_Name, Vector3 V3_Position, Transform T_Parent = null)
	{
		GameObject go = new GameObject (s_Name);
		// Parenting comes first and the world position is set after, so the position given is
		// world space whatever the parent.
		go.transform.SetParent (T_Parent, false);
		go.transform.position = V3_Position;
		return go;
	}

	static void Box (GameObject go, Vector2 V2_Size, int i_Layer)
	{
		go.AddComponent<BoxCollider2D> ().size = V2_Size;
		// The layer decides which collisions the matrix in BuildLevel1 allows.
		go.layer = i_Layer;
	}

	/// <summary>
	/// A sprite renderer showing a blank placeholder of that name; none leaves it empty.
	/// </summary>
	static SpriteRenderer Show (GameObject go, string s_Sprite)
	{
		SpriteRenderer SprR = go.AddComponent<SpriteRenderer> ();
		// A null name leaves no sprite, which Host.Visible skips.
		SprR.sprite = s_Sprite != null ? new Sprite (s_Sprite) : null;
		return SprR;
	}

	static TextMesh Word (GameObject GA_Parent, string s_Name, Vector3 V3_Position, string s_Text)
	{
		TextMesh TM = Make (s_Name, V3_Position, GA_Parent.transform).AddComponent<TextMesh> ();
		// An empty text is not listed by Host.Visible.
		TM.text = s_Text;
		return TM;
	}

	/// <summary>
	/// A world button: a sprite, a box on the UI layer and an SC_Button that sends s_Method to
	/// GO_Target.
	/// </summary>
	static SC_Button WorldButton (GameObject GA_Parent, string s_Name, Vector3 V3_Position, Vector2 V2_Size, GameObject GO_Target, string s_Method)
	{
		GameObject go = Make (s_Name, V3_Position, GA_Parent.transform);
		// The sprite is named after the button, such as PlayButton.
		Show (go, s_Name + "Button");
		// The box goes on the UI layer, which the button manager's mask selects.
		Box (go, V2_Size, UI);
		SC_Button _Button = go.AddComponent<SC_Button> ();
		_Button.GO_Target = GO_Target;
		_Button.s_Method = s_Method;
		return _Button;
	}

	/// <summary>
	/// A uGUI object at anchoredPosition from its parent, in pixels; with a sprite name it gets an
	/// Image.
	/// </summary>
	static GameObject Panel (string s_Name, Transform T_Parent, Vector2 V2_Position, Vector2 V2_Size, string s_Sprite = null)
	{
		// The RectTransform is given at construction, the same way Host.CopyTree keeps one on
		// copies.
		GameObject go = new GameObject (s_Name, typeof (RectTransform));
		RectTransform RectT = (RectTransform)go.transform;
		RectT.SetParent (T_Parent, false);
		RectT.anchoredPosition = V2_Position;
		RectT.sizeDelta = V2_Size;
		// A null name adds no Image; an empty name adds an Image with no sprite.
		if (s_Sprite != null) go.AddComponent<Image> ().sprite = s_Sprite != "" ? new Sprite (s_Sprite) : null;
		return go;
	}

	static Text Label (GameObject go, string s_Text)
	{
		Text Txt = go.AddComponent<Text> ();
		Txt.text = s_Text;
		return Txt;
	}

	/// <summary>
	/// A uGUI button with its image, calling the action when tapped.
	/// </summary>
	static Button Tap (string s_Name, Transform T_Parent, Vector2 V2_Position, Vector2 V2_Size, string s_Sprite, UnityAction Action)
	{
		Button _Button = Panel (s_Name, T_Parent, V2_Position, V2_Size, s_Sprite).AddComponent<Button> ();
		// Host.ClickButtons invokes onClick only when press and release land on the same topmost
		// active button; an exception from the listener is reported, and the frame goes on.
		_Button.onClick.AddListener (Action);
		return _Button;
	}
}
