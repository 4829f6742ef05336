// The game's two scenes, built in code as their scene files would hold them: objects, hierarchy,
// wired fields and each button's click handler. Missing art is a blank placeholder.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene into PlayerLoop's object list and keeps the click handlers that Click runs.
/// </summary>
public static class Scenes
{
	// Each button's onClick handler, by the button's name.
	static readonly Dictionary<string, Action> clicks = new Dictionary<string, Action>();

	/// <summary>
	/// A player's click: runs the button's handler only while it is shown and interactable.
	/// </summary>
	public static bool Click(string name)
	{
		// Find sees only objects active in the hierarchy, so a button inside a hidden menu returns
		// false; so do a button built with no handler and one whose Button is not interactable.
		GameObject button = GameObject.Find(name);
		if (button == null || !clicks.ContainsKey(name) || !button.GetComponent<Button>().interactable)
		{
			return false;
		}
		clicks[name]();
		return true;
	}

	static GameObject Make(string name, GameObject parent, params Type[] components)
	{
		// The constructor adds the object to the loaded scene and sends Awake to each component as
		// it is added, before the caller wires any field.
		GameObject gameObject = new GameObject(name, components);
		gameObject.transform.parent = parent?.transform;
		return gameObject;
	}

	static GameObject Hidden(string name, GameObject parent)
	{
		GameObject gameObject = Make(name, parent, typeof(RectTransform));
		// Its children also count as inactive in the hierarchy, so they get no frames and ignore
		// clicks until it is activated.
		gameObject.SetActive(false);
		return gameObject;
	}

	static Text Label(string name, GameObject parent)
	{
		return Make(name, parent, typeof(RectTransform), typeof(Text)).GetComponent<Text>();
	}

	static Button UIButton(string name, GameObject parent, Action onClick, params Type[] effects)
	{
		// A null handler registers nothing, so Click ignores that button (plusButton1, tickButton,
		// selectedButton, PauseButton); a later button with the same name replaces an earlier
		// one's handler.
		if (onClick != null)
		{
			clicks[name] = onClick;
		}
		// Components come as RectTransform, Button, then the effects, so the Button already exists
		// when each effect's Awake runs.
		return Make(name, parent, effects.Prepend(typeof(Button)).Prepend(typeof(RectTransform)).ToArray()).GetComponent<Button>();
	}

	static Texture Art(string name)
	{
		// A named texture with no image; Show and the GUI record print this name.
		return new Texture { name = name };
	}

	static void Load()
	{
		// Sends OnDestroy to the previous scene's behaviours and empties the object list, so the
		// new scene starts alone; clearing clicks drops the old buttons' handlers.
		PlayerLoop.UnloadScene();
		clicks.Clear();
	}

	public static mainController Shop()
	{
		Load();
		// mainController's Awake runs inside Make, before any field below is set; all are wired
		// before the first frame sends Start.
		mainController shop = Make("ShopController", null, typeof(mainController)).GetComponent<mainController>();
		GameObject canvas = Make("Canvas", null, typeof(RectTransform));
		GameObject front = Make("ShopFront", canvas, typeof(RectTransform));
		shop.iapMenuObjects = new GameObject[] { front };
		shop.totalCoinsText = Label("totalCoinsText", front);
		shop.mainShopButton = UIButton("mainShopButton", front, shop.mainShopPressed, typeof(bubbleEffectMenu)).gameObject;
		shop.tickTest = Hidden("tickTest", canvas);
		shop.menu12Transparency = Hidden("menu12Transparency", canvas);

		// menu1, menu2 and menu3 start hidden, so their buttons ignore clicks until the menus are
		// activated.
		GameObject menu1 = shop.menu1 = Hidden("menu1", canvas);
		shop.backButton1 = UIButton("backButton1", menu1, shop.mainShopBackPressed, typeof(bubbleEffect));
		shop.shirtButton = UIButton("shirtButton", menu1, shop.shirtButtonPressed, typeof(bubbleEffect));
		shop.currentCurr1 = Label("currentCurr1", menu1);
		shop.plusButton1 = UIButton("plusButton1", menu1, null).gameObject;
		shop.shieldBuyBtn = UIButton("shieldBuyBtn", menu1, shop.BoosterShieldBuyPressed, typeof(bubbleEffectForBoosterBuy)).gameObject;
		shop.magnetBuyBtn = UIButton("magnetBuyBtn", menu1, shop.BoosterMagnetBuyPressed, typeof(bubbleEffectForBoosterBuy)).gameObject;
		shop.flyBuyBtn = UIButton("flyBuyBtn", menu1, shop.BoosterRocketBuyPressed, typeof(bubbleEffectForBoosterBuy)).gameObject;
		shop.shieldQuantity = Label("shieldQuantity", menu1);
		shop.magnetQuantity = Label("magnetQuantity", menu1);
		shop.rocketQuantity = Label("rocketQuantity", menu1);
		shop.shieldTotPrice = Label("shieldTotPrice", menu1).gameObject;
		shop.magnetTotPrice = Label("magnetTotPrice", menu1).gameObject;
		shop.flyTotPrice = Label("flyTotPrice", menu1).gameObject;

		GameObject menu2 = shop.menu2 = Hidden("menu2", canvas);
		shop.backButton2 = UIButton("backButton2", menu2, shop.mainShopBackPressed, typeof(bubbleEffect));
		shop.boosterButton = UIButton("boosterButton", menu2, shop.boosterButtonPressed, typeof(bubbleEffect));
		shop.currentCurr2 = Label("currentCurr2", menu2);
		shop.plusButton2 = UIButton("plusButton2", menu2, null).gameObject;
		shop.Char1Button = UIButton("Char1Button", menu2, shop.shirtChar1Pressed, typeof(bubbleEffect));
		shop.Char2Button = UIButton("Char2Button", menu2, shop.shirtChar2Pressed, typeof(bubbleEffect));
		// Char1Details is built active and Char2Details hidden; both sit under menu2, so neither
		// shows before menu2 does.
		shop.Char1Details = Make("Char1Details", menu2, typeof(RectTransform));
		UIButton("ShirtMenuBlue1", shop.Char1Details, shop.ShirtMenuBlue1Pressed);
		UIButton("ShirtMenuGreen", shop.Char1Details, shop.ShirtMenuGreenPressed);
		shop.Char2Details = Hidden("Char2Details", menu2);
		UIButton("ShirtMenuBlue2", shop.Char2Details, shop.ShirtMenuBlue2Pressed);
		UIButton("ShirtMenuRed", shop.Char2Details, shop.ShirtMenuRedPressed);
		shop.shirtPrice = Label("shirtPrice", menu2);
		shop.Char1BigImageBlue = Hidden("Char1BigImageBlue", menu2);
		shop.Char1BigImageGreen = Hidden("Char1BigImageGreen", menu2);
		shop.Char2BigImageBlue = Hidden("Char2BigImageBlue", menu2);
		shop.Char2BigImageRed = Hidden("Char2BigImageRed", menu2);
		shop.buyButton = UIButton("buyButton", menu2, shop.ShirtBuyPressed, typeof(bubbleEffect));
		shop.selectButton = UIButton("selectButton", menu2, shop.ShirtSelectPressed, typeof(bubbleEffect));
		shop.selectedButton = UIButton("selectedButton", menu2, null);

		shop.menu3Transparency = Hidden("menu3Transparency", canvas);
		GameObject menu3 = shop.menu3 = Hidden("menu3", canvas);
		shop.notEnoughCoinText = Label("notEnoughCoinText", menu3);
		shop.tickButton = UIButton("tickButton", menu3, null).gameObject;
		// Both cross buttons share one handler.
		shop.crossButton = UIButton("crossButton", menu3, shop.showNoEnoughCoinsCancel).gameObject;
		shop.crossMidButton = UIButton("crossMidButton", menu3, shop.showNoEnoughCoinsCancel).gameObject;

		// A root-level source, so Show's sound check finds it whatever menu is open; the clips are
		// named for Show to print.
		shop.shopAudioPlayer = Make("ShopAudio", null, typeof(AudioSource)).GetComponent<AudioSource>();
		shop.click = new AudioClip { name = "click" };
		shop.error = new AudioClip { name = "error" };
		shop.purchaseSuccess = new AudioClip { name = "purchaseSuccess" };
		return shop;
	}

	public static void Run()
	{
		Load();
		// Show reports this SkinnedMeshRenderer's texture as "wears"; the four outfits are named
		// placeholder textures.
		GameObject player = Make("Player", null, typeof(SkinnedMeshRenderer), typeof(SelectJanOrMurd));
		SelectJanOrMurd outfit = player.GetComponent<SelectJanOrMurd>();
		outfit.skinnedMeshRenderer = player.GetComponent<SkinnedMeshRenderer>();
		outfit.JanBlue = Art("JanBlue");
		outfit.JanGreen = Art("JanGreen");
		outfit.MurdBlue = Art("MurdBlue");
		outfit.MurdRed = Art("MurdRed");

		GameObject mainCamera = Make("Main Camera", null, typeof(Camera));
		// Camera.main looks for this tag.
		mainCamera.tag = "MainCamera";
		mainCamera.transform.position = new Vector3(0f, 0f, -10f);
		// With the main camera's size 5 on a 480 by 800 screen, WorldToScreenPoint gives 80 pixels
		// per unit, so topLeft (-1.5, 2.5) maps to (120, 600) and bottomRight (1.5, -2.5) to (360,
		// 200).
		UIViewport viewport = Make("ViewportCamera", null, typeof(Camera), typeof(UIViewport)).GetComponent<UIViewport>();
		viewport.sourceCamera = mainCamera.GetComponent<Camera>();
		viewport.topLeft = Make("TopLeft", null).transform;
		viewport.topLeft.position = new Vector3(-1.5f, 2.5f, 0f);
		viewport.bottomRight = Make("BottomRight", null).transform;
		viewport.bottomRight.position = new Vector3(1.5f, -2.5f, 0f);

		// Three karts named Kart5, Kart20 and Kart40, each its own animatorObject with distance
		// 10.
		foreach (float x in new float[] { 5f, 20f, 40f })
		{
			GameObject kart = Make("Kart" + x, null, typeof(Animator), typeof(kartHandle));
			kart.transform.position = new Vector3(x, 0f, 0f);
			kart.GetComponent<kartHandle>().animatorObject = kart;
			kart.GetComponent<kartHandle>().distance = 10f;
		}

		GameObject patch = Make("Patch", null);
		// Added after Make, so its Awake runs before powerUps and randonObs are assigned.
		pacthAllPowerUps patchPowerUps = patch.AddComponent<pacthAllPowerUps>();
		// ToArray runs the Select at once, creating each power-up under Patch with Mesh and Glow
		// MeshRenderer children.
		patchPowerUps.powerUps = new[] { "Shield", "Magnet", "Rocket" }.Select(name =>
		{
			GameObject powerUp = Make(name, patch, typeof(PowerupScriptCS), typeof(powerUpsControl));
			Make(name + "Mesh", powerUp, typeof(MeshRenderer));
			Make(name + "Glow", powerUp, typeof(MeshRenderer));
			return powerUp;
		}).ToArray();
		patchPowerUps.randonObs = new[] { "Barrier", "Train", "Sign" }.Select(name => Hidden(name, patch)).ToArray();

		gemObject gems = Make("Gems", null, typeof(gemObject)).GetComponent<gemObject>();
		gems.gem1 = Make("Gem1", gems.gameObject);
		gems.gem2 = Make("Gem2", gems.gameObject);

		// Textures, styles and fontSize are set before the first frame's OnGUI.
		levelBar hud = Make("HUD", null, typeof(levelBar), typeof(recAdjust)).GetComponent<levelBar>();
		hud.levelBack = Art("levelBack");
		hud.scoreBg = Art("scoreBg");
		hud.style = new GUIStyle();
		hud.style2 = new GUIStyle();
		hud.fontSize = 0.05f;
		// PauseButton gets no handler, so Click always ignores it.
		UIButton("PauseButton", null, null, typeof(bubbleEffectMenu));
	}
}
