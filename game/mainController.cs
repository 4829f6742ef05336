/*
 * A Unity shop screen reads the stored coin balance and powerup levels from PlayerPrefs in Start,
 * fills in the booster texts and prices, and shows the online or offline button set. UI button
 * handlers then switch between the booster menu (menu1), the outfit menu (menu2) and the
 * not-enough-coins popup (menu3). Booster buys go through upgradePowers, which takes coins, raises
 * the stored level and marks the maximum. Outfit buys go ShirtBuyPressed, then DoShirtPurchase,
 * then ShirtSelectPressed, keeping a Buy, Select or Selected string per outfit. The janSelected
 * and blueButtonSelected pair, cachedBalance and lastMenuIsBooster are shared by the handlers, the
 * refresh helper and the popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// For the test build
public class mainController : MonoBehaviour
{

	// Test build
	public GameObject tickTest;

	// Plus buttons
	public GameObject plusButton1;
	public GameObject plusButton2;

	// Tick Buttons
	public GameObject tickButton;
	public GameObject crossButton;

	// Center Cross button
	public GameObject crossMidButton;

	// Top coin buttons
	public GameObject shieldTotPrice;
	public GameObject flyTotPrice;
	public GameObject magnetTotPrice;

	// Buttons
	public GameObject mainShopButton;

	// Menu Groups
	public GameObject menu1;
	public GameObject menu2;
	public GameObject menu3;

	public GameObject Char1Details;
	public GameObject Char2Details;

	public Button Char1Button;
	public Button Char2Button;

	public Text currentCurr1;
	public Text currentCurr2;

	/// <summary>
	/// Overlays shown behind the shop menus and behind the popup; menu12Transparency follows the
	/// shop being open, menu3Transparency follows the popup.
	/// </summary>
	public GameObject menu12Transparency;
	public GameObject menu3Transparency;

	public Button backButton1;
	public Button backButton2;
	public Button shirtButton;
	public Button boosterButton;

	/// <summary>
	/// Objects hidden while the shop is open and shown again when it closes, through
	/// activeDeactiveMenuObjects.
	/// </summary>
	public GameObject[] iapMenuObjects;

	public GameObject shieldBuyBtn;
	public GameObject magnetBuyBtn;
	public GameObject flyBuyBtn;

	public Text shieldQuantity;
	public Text magnetQuantity;
	public Text rocketQuantity;

	/// <summary>
	/// Only one of these three buttons is shown at a time; ChangePriceBImageAndBuyButton picks it
	/// from the stored state of the current outfit.
	/// </summary>
	public Button buyButton;
	public Button selectButton;
	public Button selectedButton;

	public Text shirtPrice;

	/// <summary>
	/// Large previews, one per outfit; ChangePriceBImageAndBuyButton activates exactly one of them
	/// for each of the four flag combinations.
	/// </summary>
	public GameObject Char1BigImageGreen;
	public GameObject Char1BigImageBlue;
	public GameObject Char2BigImageRed;
	public GameObject Char2BigImageBlue;

	public Text notEnoughCoinText;

	// Audio Clips
	public AudioClip click;
	public AudioClip error;
	public AudioClip purchaseSuccess;

	public AudioSource shopAudioPlayer;

	/// <summary>
	/// Whole-coin copy of the float balance stored under Constants.currencyKey, so a stored 12.7
	/// reads as 12. upgradePowers tests prices against it, while DoShirtPurchase first reloads it
	/// from PlayerPrefs.
	/// </summary>
	int cachedBalance;
	public Text totalCoinsText;

	/// <summary>
	/// Created in Start; upgradePowers calls upgradePowerup on it, so Start must have run before
	/// any booster purchase.
	/// </summary>
	PowerupsMainControllerCS powerUpMainCont;

	bool lastMenuIsBooster = true; // boolean to check for the error tweening procedure

	/// <summary>
	/// Together these pick one of four outfits: (true, true) JanBlue, (true, false) MurdBlue,
	/// (false, true) JanGreen, (false, false) MurdRed. Every shirt method branches on this pair.
	/// </summary>
	bool blueButtonSelected = true;
	bool janSelected = true;

	/// <summary>
	/// Scratch strings reused by ShirtSelectPressed and ChangePriceBImageAndBuyButton; each call
	/// sets them before reading.
	/// </summary>
	string tempString1 = string.Empty;
	string tempString2 = string.Empty;


	/// <summary>
	/// Runs before Start, so the LeanTween limits are set before Start or any button handler starts
	/// a tween or pause coroutine.
	/// </summary>
	void Awake()
	{
		LeanTween.LISTENERS_MAX = Constants.LISTENERS_MAX;
		LeanTween.EVENTS_MAX = Constants.EVENTS_MAX;
	}

	// Use this for initialization
	void Start ()
	{
		// Powerups
		powerUpMainCont = new PowerupsMainControllerCS();
		powerUpMainCont.powerInit();	// have to call this to init the powerups

		// GetFloat returns 0 for a missing key, so a first run shows 0 coins.
		cachedBalance = (int)PlayerPrefs.GetFloat(Constants.currencyKey);
		Debug.Log(cachedBalance.ToString());

		currentCurr1.text = "" + cachedBalance;
		currentCurr2.text = "" + cachedBalance;

		// select jan blue at the first run of the app
		if((("" + Constants.CharTypeState.Select) != PlayerPrefs.GetString((""+Constants.CharacterType.JanBlue), (""+Constants.CharTypeState.Buy))))
		{
			// Reached when the stored JanBlue state is anything but Select, including a missing
			// key, which reads as Buy. A stored Select means another outfit was chosen, so it is
			// left alone.
			PlayerPrefs.SetString((""+Constants.CharacterType.JanBlue), (""+Constants.CharTypeState.Selected));
		}

		#region Power Up Texts
		// Level keys are "powerLevel" plus the enum's int value, the same pattern upgradePowers
		// writes. The level indexes the price arrays below; upgradePowers never stores more than
		// 3.
		int shieldLevel = PlayerPrefs.GetInt("powerLevel"+(int)PowerupsMainControllerCS.PowerUps.Ghost,0);
		// The range comes from getTimeBosters: level 0 shows "10 to 15 sec", and level 2 shows "20
		// to 25 sec".
		shieldQuantity.text = "increase the duration \n of  powerup from \n" + getTimeBosters(false, shieldLevel) + " to " + getTimeBosters(true, shieldLevel) + " sec";


		int magnetLevel = PlayerPrefs.GetInt("powerLevel"+(int)PowerupsMainControllerCS.PowerUps.Magnetism,0);
		magnetQuantity.text = "increase the duration \n of  powerup from \n" + getTimeBosters(false, magnetLevel) + " to " + getTimeBosters(true, magnetLevel) + " sec";

		int rocketLevel = PlayerPrefs.GetInt("powerLevel"+(int)PowerupsMainControllerCS.PowerUps.Fly,0);
		rocketQuantity.text = "increase the duration \n of  powerup from \n" + getTimeBosters(false, rocketLevel) + " to " + getTimeBosters(true, rocketLevel) + " sec";

		// To show price
		shieldTotPrice.GetComponent<Text>().text = "" + Constants.timeUpgradePowerUpShield[shieldLevel];
		magnetTotPrice.GetComponent<Text>().text = "" + Constants.timeUpgradePowerUpMagnet[magnetLevel];
		flyTotPrice.GetComponent<Text>().text = "" + Constants.timeUpgradePowerUpRocket[rocketLevel];
		#endregion Power Up Texts

		#region Power Up Buy buttons
		// shield max level

		if(PlayerPrefs.GetInt("powerLevelMax" + (int)PowerupsMainControllerCS.PowerUps.Ghost).ToString()!= "0")
		{
			// upgradePowers writes powerLevelMax as 1, and GetInt returns 0 for a missing key, so
			// any nonzero value means maxed. The row text and price are replaced, and the button
			// is disabled with its tween paused after a short delay.
			shieldQuantity.text = "Max Limit Reached.";
			shieldTotPrice.GetComponent<Text>().text = "0";
			shieldBuyBtn.GetComponent<Button>().interactable = false;
			StartCoroutine(pauseButtonTweening(shieldBuyBtn));
		}

		if(PlayerPrefs.GetInt("powerLevelMax" + (int)PowerupsMainControllerCS.PowerUps.Magnetism).ToString()!= "0")
		{
			magnetBuyBtn.GetComponent<Button>().interactable = false;
			StartCoroutine(pauseButtonTweening(magnetBuyBtn));
			magnetQuantity.text = "Max Limit Reached.";
			magnetTotPrice.GetComponent<Text>().text = "0";
		}

		if(PlayerPrefs.GetInt("powerLevelMax" + (int)PowerupsMainControllerCS.PowerUps.Fly).ToString()!= "0")
		{
			flyBuyBtn.GetComponent<Button>().interactable = false;
			StartCoroutine(pauseButtonTweening(flyBuyBtn));
			rocketQuantity.text = "Max Limit Reached.";
			flyTotPrice.GetComponent<Text>().text = "0";
		}
		#endregion Power Up Buy buttons

		#region For Test Build Online/Offline

		// The same flag sets the popup wording in showNoEnoughCoinsErrorPopup, so the buttons
		// shown here and that message stay consistent.
		if(Constants.isOnlinePurchaseEnable)
		{
			plusButton1.SetActive(true);	// shop,plus
			plusButton2.SetActive(true);

			tickButton.SetActive(true);		// popup, choice, online
			crossButton.SetActive(true);

			crossMidButton.SetActive(false);// popup, just ok
		}
		else
		{
			plusButton1.SetActive(false);	// shop,plus
			plusButton2.SetActive(false);

			tickButton.SetActive(false);		// popup, choice, online
			crossButton.SetActive(false);

			crossMidButton.SetActive(true);// popup, just ok
		}
		#endregion For Test Build

		// Same truncation as cachedBalance, with an explicit default of 0.
		totalCoinsText.text = "" + (int)PlayerPrefs.GetFloat(Constants.currencyKey, 0);
	}

	/// <summary>
	/// Sets every object in iapMenuObjects to the given state; an empty array does nothing.
	/// </summary>
	void activeDeactiveMenuObjects(bool value)
	{
		for(int i=0; i<iapMenuObjects.Length;i++)
		{
			iapMenuObjects[i].SetActive(value);
		}
	}

	/// <summary>
	/// The shop always opens on the booster menu.
	/// </summary>
	public void mainShopPressed()
	{
		activeDeactiveMenuObjects(false);

		menu1.SetActive(true);
		menu12Transparency.SetActive (true);

		shopAudioPlayer.clip = click;
		shopAudioPlayer.Play();
	}

	/// <summary>
	/// Closes menu1, menu2 and the test object and restores the hidden objects; menu3 and its
	/// overlay are not touched here.
	/// </summary>
	public void mainShopBackPressed()
	{
		activeDeactiveMenuObjects(true);

		menu1.SetActive(false);
		menu2.SetActive(false);
		tickTest.SetActive (false);
		menu12Transparency.SetActive (false);

		shopAudioPlayer.clip = click;
		shopAudioPlayer.Play();
	}

	public void shirtButtonPressed()
	{
		// active or deactive the boolean
		lastMenuIsBooster = false;
		
		// Because lastMenuIsBooster is now false, the coin popup disables boosterButton instead of
		// shirtButton while it is open.
		menu1.SetActive(false);
		menu2.SetActive(true);

		// Refreshes the price, preview image and buy/select state for the current outfit before
		// the chosen character's button tween is paused.
		ChangePriceBImageAndBuyButton();

		// pause the chosen character's tween
			StartCoroutine(pauseButtonTweening(janSelected ? Char1Button.gameObject : Char2Button.gameObject));

		#region Audio
		shopAudioPlayer.clip = click;
		shopAudioPlayer.Play();
		#endregion
	}

	public void boosterButtonPressed()
	{
		// active or deactive the boolean
		lastMenuIsBooster = true;
		
		// With lastMenuIsBooster true, the coin popup disables shirtButton while it is open.
		menu1.SetActive(true);
		menu2.SetActive(false);

		#region Audio
		shopAudioPlayer.clip = click;
		shopAudioPlayer.Play();
		#endregion
	}

	/// <summary>
	/// Char1 becomes current, so its button is disabled and its tween paused while Char2's resumes.
	/// Only janSelected changes and the colour flag carries over: after red (false, false),
	/// pressing this gives JanGreen.
	/// </summary>
	public void shirtChar1Pressed()
	{
		Char1Details.SetActive(true);
		Char2Details.SetActive(false);
		Char1Button.interactable = false;
		LeanTween.pause(Char1Button.gameObject);

		Char2Button.interactable = true;
		LeanTween.resume(Char2Button.gameObject);

		// tell the purchase button
		janSelected = true;

		ChangePriceBImageAndBuyButton();

		#region Audio
		shopAudioPlayer.clip = click;
		shopAudioPlayer.Play();
		#endregion
	}

	/// <summary>
	/// Mirror of shirtChar1Pressed for Char2. From JanGreen (false, true) it gives MurdRed, keeping
	/// the colour flag.
	/// </summary>
	public void shirtChar2Pressed()
	{
		Char1Details.SetActive(false);
		Char2Details.SetActive(true);

		Char1Button.interactable = true;
		LeanTween.resume(Char1Button.gameObject);

		Char2Button.interactable = false;
		LeanTween.pause(Char2Button.gameObject);

		// tell the purchaase button
		janSelected = false;

		ChangePriceBImageAndBuyButton();

		#region Audio
		shopAudioPlayer.clip = click;
		shopAudioPlayer.Play();
		#endregion
	}

	/// <summary>
	/// Each of the four colour handlers sets both flags to one fixed outfit: Blue1 JanBlue, Blue2
	/// MurdBlue, Green JanGreen, Red MurdRed. Unlike the character buttons, they leave the detail
	/// panels and tweens unchanged.
	/// </summary>
	public void ShirtMenuBlue1Pressed()
	{
		blueButtonSelected = true;
		janSelected = true;

		ChangePriceBImageAndBuyButton();

		#region Audio
		shopAudioPlayer.clip = click;
		shopAudioPlayer.Play();
		#endregion
	}

	public void ShirtMenuBlue2Pressed()
	{
		blueButtonSelected = true;
		janSelected = false;

		ChangePriceBImageAndBuyButton();

		#region Audio
		shopAudioPlayer.clip = click;
		shopAudioPlayer.Play();
		#endregion
	}

	public void ShirtMenuGreenPressed()
	{
		blueButtonSelected = false;
		janSelected = true;

		ChangePriceBImageAndBuyButton();

		#region Audio
		shopAudioPlayer.clip = click;
		shopAudioPlayer.Play();
		#endregion
	}

	public void ShirtMenuRedPressed()
	{
		blueButtonSelected = false;
		janSelected = false;

		ChangePriceBImageAndBuyButton();

		#region Audio
		shopAudioPlayer.clip = click;
		shopAudioPlayer.Play();
		#endregion
	}
	#region Powers
	/// <summary>
	/// txt, price and buyBtn are the text, price label and button of the row being bought. Nothing
	/// happens unless the booster menu is active in the hierarchy.
	/// </summary>
	void upgradePowers(PowerupsMainControllerCS.PowerUps powerType, ref Text txt, ref GameObject price, ref GameObject buyBtn)
	{
		if(menu1.activeInHierarchy)
		{
			float tempPrice = 0;
			int level = PlayerPrefs.GetInt("powerLevel" + (int)powerType, 0);

			// to get powerups prices
			if(powerType == PowerupsMainControllerCS.PowerUps.Ghost)
			{
				// The price is read at the level before purchase, so a power at level 0 costs
				// timeUpgradePowerUpShield[0].
				tempPrice = Constants.timeUpgradePowerUpShield[level];
			}

			if(powerType == PowerupsMainControllerCS.PowerUps.Magnetism)
			{
				tempPrice = Constants.timeUpgradePowerUpMagnet[level];
			}

			if(powerType == PowerupsMainControllerCS.PowerUps.Fly)
			{
				tempPrice = Constants.timeUpgradePowerUpRocket[level];
			}

			// A buy needs enough coins by cachedBalance and a stored level from 0 to 3.
			if (cachedBalance >= tempPrice && level <= 3)
			{
				// A power already flagged as maxed is skipped without any message.
				if (PlayerPrefs.GetInt("powerLevelMax" + (int)powerType).ToString() == "0")
				{

					// The deduction starts from the stored float, and cachedBalance is resynced,
					// truncated, from the result.
					float savedBalance = PlayerPrefs.GetFloat(Constants.currencyKey);
					savedBalance -= tempPrice;
					cachedBalance = (int)savedBalance;

					PlayerPrefs.SetFloat(Constants.currencyKey, savedBalance);

					int newLevel = (level + 1);
					// Level 3 plus 1 is clamped back to 3, so the last purchase is recorded by the
					// max flag, not by a higher level.
					newLevel = newLevel > 3 ? 3 : newLevel;

					PlayerPrefs.SetInt("powerLevel" + (int)powerType, newLevel);
					// Tells powerUpMainCont about the upgrade; it was set up by powerInit in
					// Start.
					powerUpMainCont.upgradePowerup(powerType, 5);

					// To change the Current Balance
					currentCurr1.text = "" + savedBalance;
					currentCurr2.text = "" + savedBalance;

					totalCoinsText.text = "" + (int)PlayerPrefs.GetFloat(Constants.currencyKey, 0);

					shopAudioPlayer.clip = purchaseSuccess;
					shopAudioPlayer.Play();

					// To change the Text and Price
					txt.text = "increase the duration \n of  powerup from \n" + getTimeBosters(false, newLevel) + " to " + getTimeBosters(true, newLevel) + " sec";

					// The next price is read at newLevel. After the level-3 purchase this reads
					// index 3 again, and the max branch below then replaces it with "0".
					if (powerType == PowerupsMainControllerCS.PowerUps.Ghost)
						price.GetComponent<Text>().text = "" + Constants.timeUpgradePowerUpShield[newLevel];
					if (powerType == PowerupsMainControllerCS.PowerUps.Magnetism)
						price.GetComponent<Text>().text = "" + Constants.timeUpgradePowerUpMagnet[newLevel];
					if (powerType == PowerupsMainControllerCS.PowerUps.Fly)
						price.GetComponent<Text>().text = "" + Constants.timeUpgradePowerUpRocket[newLevel];

					// set buy button to be non interactable
					if (level >= 3)
					{
						// The test uses the level before the increment, so a power needs four
						// purchases to max out: 0→1, 1→2, 2→3, then 3→3 with the flag set.
						PlayerPrefs.SetInt("powerLevelMax" + (int)powerType, 1);

						buyBtn.GetComponent<Button>().interactable = false;
						StartCoroutine(pauseButtonTweening(buyBtn));

						txt.text = "Max Limit Reached.";
						if (powerType == PowerupsMainControllerCS.PowerUps.Ghost)
							shieldTotPrice.GetComponent<Text>().text = "0";
						if (powerType == PowerupsMainControllerCS.PowerUps.Magnetism)
							magnetTotPrice.GetComponent<Text>().text = "0";
						if (powerType == PowerupsMainControllerCS.PowerUps.Fly)
							flyTotPrice.GetComponent<Text>().text = "0";
						
					}

					// The disk save runs only on a successful upgrade.
					PlayerPrefs.Save();
				}
			}
			else
			{
				//Error
				if (cachedBalance < tempPrice)
				{
					// The shortfall is the truncated price minus the balance; for example, a price
					// of 300 with 120 coins asks for 180 more.
					showNoEnoughCoinsErrorPopup((int)tempPrice-cachedBalance);
				}
				else if (level >= 4)
				{
					// change the buton state to non interactable
					buyBtn.GetComponent<Button>().interactable = false;
					StartCoroutine(pauseButtonTweening(buyBtn));
				}
			}
		}
	}

	/// <summary>
	/// The old duration is 10 + 5×level and the new one is 15 + 5×level, always 5 seconds apart;
	/// level 3 gives 25 to 30.
	/// </summary>
	int getTimeBosters(bool isNew, int level)
	{
		int t = 0;

		if (isNew)
		{
			t = 15 + (level * 5);
		}
		else
		{
			t = 10 + (level * 5);
		}

		return t;
	}

	/// <summary>
	/// The three booster buy handlers are UI entry points; each passes its own row's text, price
	/// label and button.
	/// </summary>
	public void BoosterShieldBuyPressed()
	{
		upgradePowers(PowerupsMainControllerCS.PowerUps.Ghost, ref shieldQuantity, ref shieldTotPrice, ref shieldBuyBtn);
	}

	public void BoosterMagnetBuyPressed()
	{
		upgradePowers(PowerupsMainControllerCS.PowerUps.Magnetism, ref magnetQuantity, ref magnetTotPrice, ref magnetBuyBtn);
	}

	public void BoosterRocketBuyPressed()
	{
		upgradePowers(PowerupsMainControllerCS.PowerUps.Fly, ref rocketQuantity, ref flyTotPrice, ref flyBuyBtn);
	}

	#endregion Powers

	#region Shirts
	/// <summary>
	/// The four branches cover every flag combination, so exactly one Constants.Price value, cast
	/// to int, is charged.
	/// </summary>
	public void ShirtBuyPressed()
	{
		if(blueButtonSelected && janSelected)
		{
			DoShirtPurchase((int)Constants.Price.JanBlue);
		}
		else if(blueButtonSelected && !janSelected)
		{
			DoShirtPurchase((int)Constants.Price.MurdBlue);
		}
		else if(!blueButtonSelected && janSelected)
		{
			DoShirtPurchase((int)Constants.Price.JanGreen);
		}
		else if(!blueButtonSelected && !janSelected)
		{
			DoShirtPurchase((int)Constants.Price.MurdRed);
		}
	}

	public void DoShirtPurchase(int itemPrice)
	{
		// Only acts while the outfit menu is active in the hierarchy.
		if (menu2.activeInHierarchy)
		{
			// Reloaded from storage so the check uses the saved balance, not a value cached
			// earlier.
			cachedBalance = (int)PlayerPrefs.GetFloat (Constants.currencyKey, 0f);
			
			if (cachedBalance >= itemPrice)
			{
				cachedBalance -= itemPrice;
				// The balance is written back as a whole number, so any fraction in the stored
				// float is dropped on a shirt purchase.
				PlayerPrefs.SetFloat (Constants.currencyKey, cachedBalance);

				currentCurr1.text = "" + cachedBalance;
				currentCurr2.text = "" + cachedBalance;

				totalCoinsText.text = "" + (int)PlayerPrefs.GetFloat(Constants.currencyKey, 0);

				// A bought outfit is selected at once. ShirtSelectPressed plays the click clip,
				// and the next lines replace it with purchaseSuccess.
				ShirtSelectPressed ();

				shopAudioPlayer.clip = purchaseSuccess;
				shopAudioPlayer.Play();
			}
			else
			{
				//Error
				showNoEnoughCoinsErrorPopup(itemPrice-cachedBalance);
			}
		}
	}

	/// <summary>
	/// Marks the current outfit Selected, then checks the other three in a fixed order and demotes
	/// only the first one found Selected to Select. This keeps a single Selected outfit as long as
	/// at most one was Selected before.
	/// </summary>
	public void ShirtSelectPressed()
	{
		tempString1 = "" + Constants.CharTypeState.Selected;
		// Used as the default in the lookups below, so missing keys read as Buy and an unbought
		// outfit never matches Selected.
		tempString2 = "" + Constants.CharTypeState.Buy;

		if(blueButtonSelected && janSelected)
		{
			PlayerPrefs.SetString((""+Constants.CharacterType.JanBlue),(""+Constants.CharTypeState.Selected));

			if(tempString1 == PlayerPrefs.GetString((""+Constants.CharacterType.MurdBlue),tempString2))
			{
				PlayerPrefs.SetString((""+Constants.CharacterType.MurdBlue), (""+Constants.CharTypeState.Select));
			}
			else if(tempString1 == PlayerPrefs.GetString((""+Constants.CharacterType.JanGreen),tempString2))
			{
				PlayerPrefs.SetString((""+Constants.CharacterType.JanGreen), (""+Constants.CharTypeState.Select));	
			}
			else if(tempString1 == PlayerPrefs.GetString((""+Constants.CharacterType.MurdRed),tempString2))
			{
				PlayerPrefs.SetString((""+Constants.CharacterType.MurdRed), (""+Constants.CharTypeState.Select));		
			}
		}
		else if(blueButtonSelected && !janSelected)
		{
			PlayerPrefs.SetString((""+Constants.CharacterType.MurdBlue),(""+Constants.CharTypeState.Selected));

			if(tempString1 == PlayerPrefs.GetString((""+Constants.CharacterType.JanGreen),tempString2))
			{
				PlayerPrefs.SetString((""+Constants.CharacterType.JanGreen), (""+Constants.CharTypeState.Select));
			}
			else if(tempString1 == PlayerPrefs.GetString((""+Constants.CharacterType.MurdRed),tempString2))
			{
				PlayerPrefs.SetString((""+Constants.CharacterType.MurdRed), (""+Constants.CharTypeState.Select));	
			}
			else if(tempString1 == PlayerPrefs.GetString((""+Constants.CharacterType.JanBlue),tempString2))
			{
				PlayerPrefs.SetString((""+Constants.CharacterType.JanBlue), (""+Constants.CharTypeState.Select));		
			}
		}
		else if(!blueButtonSelected && janSelected)
		{
			PlayerPrefs.SetString((""+Constants.CharacterType.JanGreen),(""+Constants.CharTypeState.Selected));

			if(tempString1 == PlayerPrefs.GetString((""+Constants.CharacterType.MurdRed),tempString2))
			{
				PlayerPrefs.SetString((""+Constants.CharacterType.MurdRed), (""+Constants.CharTypeState.Select));
			}
			else if(tempString1 == PlayerPrefs.GetString((""+Constants.CharacterType.JanBlue),tempString2))
			{
				PlayerPrefs.SetString((""+Constants.CharacterType.JanBlue), (""+Constants.CharTypeState.Select));	
			}
			else if(tempString1 == PlayerPrefs.GetString((""+Constants.CharacterType.MurdBlue),tempString2))
			{
				PlayerPrefs.SetString((""+Constants.CharacterType.MurdBlue), (""+Constants.CharTypeState.Select));		
			}
		}
		else if(!blueButtonSelected && !janSelected)
		{
			PlayerPrefs.SetString((""+Constants.CharacterType.MurdRed),(""+Constants.CharTypeState.Selected));

			if(tempString1 == PlayerPrefs.GetString((""+Constants.CharacterType.JanBlue),tempString2))
			{
				PlayerPrefs.SetString((""+Constants.CharacterType.JanBlue), (""+Constants.CharTypeState.Select));
			}
			else if(tempString1 == PlayerPrefs.GetString((""+Constants.CharacterType.MurdBlue),tempString2))
			{
				PlayerPrefs.SetString((""+Constants.CharacterType.MurdBlue), (""+Constants.CharTypeState.Select));	
			}
			else if(tempString1 == PlayerPrefs.GetString((""+Constants.CharacterType.JanGreen),tempString2))
			{
				PlayerPrefs.SetString((""+Constants.CharacterType.JanGreen), (""+Constants.CharTypeState.Select));		
			}
		}

		// Refreshes the view so the selected button now shows for this outfit.
		ChangePriceBImageAndBuyButton();

		#region Audio
		shopAudioPlayer.clip = click;
		shopAudioPlayer.Play();
		#endregion
	}
	#endregion Shirts

	#region error messages related funtions

	/// <summary>
	/// Opens menu3 over the shop, freezes the other navigation, and plays the error clip.
	/// showNoEnoughCoinsCancel undoes each step.
	/// </summary>
	public void showNoEnoughCoinsErrorPopup(int coinsNeeded)
	{
		if(Constants.isOnlinePurchaseEnable)
		{
			notEnoughCoinText.text = "You need " + coinsNeeded + " more coins\nWould you like to buy coins?";
		}
		else
		{
			notEnoughCoinText.text = "You need " + coinsNeeded + " more coins\nPlay again to earn coins.";
		}

		menu3Transparency.SetActive(true);
		menu3.SetActive(true);

		// All four navigation buttons' tweens are paused while the popup is up.
		LeanTween.pause(backButton1.gameObject);
		LeanTween.pause(backButton2.gameObject);
		LeanTween.pause(shirtButton.gameObject);
		LeanTween.pause(boosterButton.gameObject);

		// The current character's button tween is already paused by shirtChar1Pressed or
		// shirtChar2Pressed, so only the other one is paused here.
		if(janSelected)
		{
			LeanTween.pause(Char2Button.gameObject);
		}
		else
		{
			LeanTween.pause(Char1Button.gameObject);	
		}

		backButton1.interactable = false;
		backButton2.interactable = false;

		// Only the tab leading to the other menu is disabled; the back buttons were disabled
		// above.
		if(lastMenuIsBooster)
		{
			shirtButton.interactable = false;
		}		
		else
		{
			boosterButton.interactable = false;
		}

		shopAudioPlayer.clip = error;
		shopAudioPlayer.Play();
	}

	/// <summary>
	/// Reverses showNoEnoughCoinsErrorPopup. lastMenuIsBooster and janSelected must not change
	/// while the popup is open, or the wrong buttons are re-enabled and resumed.
	/// </summary>
	public void showNoEnoughCoinsCancel()
	{
		menu3Transparency.SetActive(false);
		menu3.SetActive(false);

		backButton1.interactable = true;
		backButton2.interactable = true;

		if(lastMenuIsBooster)
		{
			shirtButton.interactable = true;
		}		
		else
		{
			boosterButton.interactable = true;
		}

		LeanTween.resume(backButton1.gameObject);
		LeanTween.resume(backButton2.gameObject);
		LeanTween.resume(shirtButton.gameObject);
		LeanTween.resume(boosterButton.gameObject);

		// Resumes the non-current character button, the one the popup paused.
		if(janSelected)
		{
			Debug.Log("resume 2");
			LeanTween.resume(Char2Button.gameObject);
		}
		else
		{
			LeanTween.resume(Char1Button.gameObject);
			Debug.Log("resume 1");
		}

		shopAudioPlayer.clip = click;
		shopAudioPlayer.Play();
	}

	/// <summary>
	/// Must be started with StartCoroutine on this active component; the pause happens a short time
	/// after the call, not at once.
	/// </summary>
	IEnumerator pauseButtonTweening(GameObject go)
	{
		// wait for .01 second just to get the button execute its own animation
		// and then pause it
		yield return new WaitForSeconds(.01f);
		// Pauses every LeanTween tween on the object; LeanTween.resume on the same object restarts
		// them.
		LeanTween.pause(go);
	}

	#endregion error messages related funtions

	#region Helper functions

	/// <summary>
	/// For the outfit picked by the flag pair, this shows its price and only its preview, then
	/// exactly one of the selected, select or buy buttons. A stored string matching none of the
	/// three states leaves those buttons as they were.
	/// </summary>
	private void ChangePriceBImageAndBuyButton()
	{
		if(blueButtonSelected && janSelected)
		{
			shirtPrice.text = "" + (int)Constants.Price.JanBlue;

			Char1BigImageBlue.SetActive(true);
			Char1BigImageGreen.SetActive(false);
			Char2BigImageBlue.SetActive(false);
			Char2BigImageRed.SetActive(false);

			// select the state of the char button
			tempString1 = PlayerPrefs.GetString((""+Constants.CharacterType.JanBlue), (""+Constants.CharTypeState.Selected));
			// The missing-key default here is Selected, matching the state Start writes for
			// JanBlue on a first run.
			if(tempString1 == ("" + Constants.CharTypeState.Selected))
			{
				selectedButton.gameObject.SetActive(true);
				selectButton.gameObject.SetActive(false);
				buyButton.gameObject.SetActive(false);
			}
			else if(tempString1 == ("" + Constants.CharTypeState.Select))
			{
				selectedButton.gameObject.SetActive(false);
				selectButton.gameObject.SetActive(true);
				buyButton.gameObject.SetActive(false);
			}
			else if(tempString1 == ("" + Constants.CharTypeState.Buy))
			{
				selectedButton.gameObject.SetActive(false);
				selectButton.gameObject.SetActive(false);
				buyButton.gameObject.SetActive(true);
			}
		}
		else if(blueButtonSelected && !janSelected)
		{
			shirtPrice.text = "" + (int)Constants.Price.MurdBlue;

			Char1BigImageBlue.SetActive(false);
			Char1BigImageGreen.SetActive(false);
			Char2BigImageBlue.SetActive(true);
			Char2BigImageRed.SetActive(false);

			// select the state of the char button
			tempString1 = PlayerPrefs.GetString((""+Constants.CharacterType.MurdBlue), (""+Constants.CharTypeState.Buy));
			// Outfits other than JanBlue default to Buy, so one never bought shows the buy button.
			if(tempString1 == ("" + Constants.CharTypeState.Selected))
			{
				selectedButton.gameObject.SetActive(true);
				selectButton.gameObject.SetActive(false);
				buyButton.gameObject.SetActive(false);
			}
			else if(tempString1 == ("" + Constants.CharTypeState.Select))
			{
				selectedButton.gameObject.SetActive(false);
				selectButton.gameObject.SetActive(true);
				buyButton.gameObject.SetActive(false);
			}
			else if(tempString1 == ("" + Constants.CharTypeState.Buy))
			{
				selectedButton.gameObject.SetActive(false);
				selectButton.gameObject.SetActive(false);
				buyButton.gameObject.SetActive(true);
			}

		}
		else if(!blueButtonSelected && janSelected)
		{
			shirtPrice.text = "" + (int)Constants.Price.JanGreen;

			Char1BigImageBlue.SetActive(false);
			Char1BigImageGreen.SetActive(true);
			Char2BigImageBlue.SetActive(false);
			Char2BigImageRed.SetActive(false);

			// select the state of the char button
			tempString1 = PlayerPrefs.GetString((""+Constants.CharacterType.JanGreen), (""+Constants.CharTypeState.Buy));
			// Same default as MurdBlue: a missing JanGreen key shows the buy button.
			if(tempString1 == ("" + Constants.CharTypeState.Selected))
			{
				selectedButton.gameObject.SetActive(true);
				selectButton.gameObject.SetActive(false);
				buyButton.gameObject.SetActive(false);
			}
			else if(tempString1 == ("" + Constants.CharTypeState.Select))
			{
				selectedButton.gameObject.SetActive(false);
				selectButton.gameObject.SetActive(true);
				buyButton.gameObject.SetActive(false);
			}
			else if(tempString1 == ("" + Constants.CharTypeState.Buy))
			{
				selectedButton.gameObject.SetActive(false);
				selectButton.gameObject.SetActive(false);
				buyButton.gameObject.SetActive(true);
			}

		}
		else if(!blueButtonSelected && !janSelected)
		{
			shirtPrice.text = "" + (int)Constants.Price.MurdRed;

			Char1BigImageBlue.SetActive(false);
			Char1BigImageGreen.SetActive(false);
			Char2BigImageBlue.SetActive(false);
			Char2BigImageRed.SetActive(true);

			// select the state of the char button
			tempString1 = PlayerPrefs.GetString((""+Constants.CharacterType.MurdRed), (""+Constants.CharTypeState.Buy));
			// Same default as the other non-JanBlue outfits: a missing MurdRed key shows the buy
			// button.
			if(tempString1 == ("" + Constants.CharTypeState.Selected))
			{
				selectedButton.gameObject.SetActive(true);
				selectButton.gameObject.SetActive(false);
				buyButton.gameObject.SetActive(false);
			}
			else if(tempString1 == ("" + Constants.CharTypeState.Select))
			{
				selectedButton.gameObject.SetActive(false);
				selectButton.gameObject.SetActive(true);
				buyButton.gameObject.SetActive(false);
			}
			else if(tempString1 == ("" + Constants.CharTypeState.Buy))
			{
				selectedButton.gameObject.SetActive(false);
				selectButton.gameObject.SetActive(false);
				buyButton.gameObject.SetActive(true);
			}	

		}
	}

	#endregion Helper functions
}
