/*
 * Runs an idle coin economy. Coins come from player taps, from a per-tick income of totalRate and
 * from a level-finish payout, and the level goes up whenever levelCoinCount passes a target that
 * grows exponentially. Most state lives in static fields and is saved to EncryptedPlayerPrefs on
 * every tick. Wall-clock timestamps in PlayerPrefs drive the offline bonus and the countdowns of
 * the tap and double-revenue boosters on each resume. Awake loads saved data, and Start schedules
 * DealyStart, which sets up targets, rates and resume handling before it sets isDataSet. Update
 * gates income, availability checks and level-ups on isDataSet.
 */
using UnityEngine;
using System.Collections;
using System;

public class Inventory_Manager : MonoBehaviour
{
	
    public enum REWARDAD_TYPE
    {
        MULTIPLIER_TAP, 
        MULTIPLIER_REVENUE, 
        MULTIPLIER_OFFLINE
    }
    ;


    [System.Serializable]
    public class OFFLINEBONUS
    {
        public GameObject window;
        public GameObject collectBtn;
        public GameObject collect_x2_Btn;
        public GameObject earnParent_Btn;
        public UISprite collect_x2_Green;
        public UISprite collect_x2_Grey;
        public UILabel collect_avail_text;
        public UILabel collect_unavail_text;
        public UILabel lbl_amount;
        public double amount;
    }

    [System.Serializable]
    public class COINAREA
    {
        public UISlider levelSlider;
        public UILabel lbl_level;
        public TweenAlpha countBoxTA;
        public TweenAlpha levelTA;

    }


    [System.Serializable]
    public class BOOSTER
    {
        public GameObject booste_tap;
        public GameObject booster_revenue;
        public Color boostActiveColor;
        public Color boostDisableColor;
    
        public UILabel tap_revenue_lbl;
        public UILabel double_revenue_lbl;
        public BoxCollider tapbtn_Collider;
        public BoxCollider doublebtn_Collider;
        public UITexture tap_timerSpr;
        public UITexture double_timerSpr;
        public UILabel lbl_tap_multiplier;
    }


    [System.Serializable]
    public class SHOPAREA
    {
        public GameObject itemsOverlaySpr;
        public GameObject boostOverlaySpr;
        public UIScrollView itemsScroll;
        public UIScrollView boostScroll;
        public GameObject itemHand;
    }

    [System.Serializable]
    public class GAMEPLAY
    {
        public GameObject raincoinBASE_1;
        public GameObject raincoinBASE_2;
    }
    


    /// <summary>
    /// Awake assigns this field before it calls ReadData, and ReadData reads instance.isTestMode,
    /// so ReadData depends on that order.
    /// </summary>
    public static Inventory_Manager instance;
    public static REWARDAD_TYPE rewardtype;
    public Item[] INVENTORY_ITMES;
    public OFFLINEBONUS offline_Bonus;
    public COINAREA coinarea;
    public BOOSTER booster;
    public SHOPAREA shoparea;
    public GAMEPLAY gameplay;

    public UILabel lbl_CoinCount;
    public UILabel lbl_TotalRate;
    public UILabel lbl_x2_1;
    public scrCounter scorePrefab;
    public GameObject handGesture;

    public GameObject RainParent;
    public GameObject rainPrefab;
    public TweenScale rainbase_TS;

    public GameObject fps;
	/// <summary>
	/// OnAppEnter sets this to 1 on every resume. Show_Offline_Bonus_Window and
	/// OFFLINEBONUS_collect_Click reset it to 0. OnAppExit saves the leave time only while it is 0,
	/// so a bonus left uncollected keeps measuring from the earlier leave time.
	/// </summary>
	public static int bonusStatus = 0; // 0 -- need to save current time 1 -- Dont save current time
	public static float speedCalculateTimer = 0f;
    public double lastSecondIncome;



    /// <summary>
    /// Counts seconds since the last automatic coin rain in Update and is reset to 0 once it
    /// reaches 1.5.
    /// </summary>
    public static float autoTimer;
    /// <summary>
    /// Seconds left on each booster, with -1 meaning inactive. Both values are saved by WriteData
    /// and shortened by time away in Calculate_BoosterValue.
    /// </summary>
    public static float tapRevenueTimer;
    public static float doubleRevenueTimer;
    public static float tapRevenue_date;
    public static float doubleRevenue_date;
    /// <summary>
    /// These count how many grants are stacked on the current booster and form the denominator of
    /// the timer fill. For example, one tap grant gives 60 of 60 seconds. A second grant with 30
    /// seconds left gives 91 of 120.
    /// </summary>
    public static int current_tap_Booster;
    public static int current_double_Booster;
	/// <summary>
	/// The share of totalRate paid per offline second. For example, a rate of 10 with 3600 seconds
	/// away gives 1800.
	/// </summary>
	public static float offlineFactor = 0.05f;
    public static double coinCount;
    /// <summary>
    /// Collects frame time until it reaches refreshRate, which triggers a TickSecond.
    /// </summary>
    private float tickCounter = 0f;


    private double tempAmount;
    private double offsetAmount;
    private bool isAmountTween = false;
    private bool isDoubleAmountTween = false;
    private bool isTapRevenue = false;
    private bool isDoubleRevenue = false;

    /// <summary>
    /// The sum of currentRate over all items, in coins per second. Per-tick income, tap cash and
    /// the offline bonus are all derived from it.
    /// </summary>
    public static double totalRate;
    private double secondDiff;
    /// <summary>
    /// Seconds since the booster timestamp was last saved, floored at 0, as subtracted from the
    /// booster timers.
    /// </summary>
    private double booster_secondDiff;
    public  static int currentLevel = 1;
    /// <summary>
    /// Set by CalculateLevelTarget. Refresh_GUI divides by it for the slider, so it must be
    /// computed before the first GUI refresh.
    /// </summary>
    private double nextLevelCoinTarget;
    public double levelCoinCount;
    /// <summary>
    /// Seconds between income ticks in Update, which also sets how much time each TickSecond
    /// credits at minimum.
    /// </summary>
    public static float refreshRate = 0.04f;


    public GameObject touchObject;

    public static int totalUnlocked;



    /// <summary>
    /// Stays false until DealyStart finishes, so no tick income, availability pass or level-up can
    /// run on values that are not set up yet.
    /// </summary>
    private bool isDataSet = false;
    private bool isBannerShown = false;
    private int checkAvailabilityCounter = 0;
    public bool isTestMode = false;

    public void Awake ()
    {
        instance = this;
        ReadData ();
      
    }
    /// <summary>
    /// Premium players, with Ach_Premium equal to 1, never get the banner request.
    /// </summary>
    public void LoadBanner ()
    {
        if (GameData.Ach_Premium != 1) {
            Custom_Heyzap.instance.ShowHeyZapBanner ();
        }
    }
    IEnumerator ScrollReset ()
    {
    
        yield return new WaitForEndOfFrame ();
        
        
        yield return new WaitForEndOfFrame ();
        
        yield return new WaitForEndOfFrame ();
        shoparea.itemsScroll.ResetPosition ();
    
    }
    void Start ()
    {
        // Only the press-down half of the touch reaches Blocko_Normal_Move; touchObjectPress drops
        // the release.
        UIEventListener.Get (touchObject).onPress += touchObjectPress;
        StartCoroutine ("ScrollReset");
       
        // The rest of startup is delayed by 0.02 seconds through DealyStart. Until it runs,
        // isDataSet stays false.
        Invoke ("DealyStart", 0.02f);
        // Both booster buttons start hidden. callback_RewardAd_Available shows them, and
        // callback_RewardAd_UnAvailable decides again.
        NGUITools.SetActiveSelf (booster.booster_revenue, false);
        NGUITools.SetActiveSelf (booster.booste_tap, false);
    }
    public void SetData ()
    {
        booster.lbl_tap_multiplier.text = "x" + GameData.Set_PurchaseFactor;
    }
    /// <summary>
    /// The order matters. CalculateLevelTarget must run before Refresh_GUI, which divides by the
    /// target, and GetTotalRate must run before OnAppEnter, whose offline bonus multiplies
    /// totalRate.
    /// </summary>
    void DealyStart ()
    {
        if (GameData.Ach_Premium != 1) {
            KetchappPromo.RequestKetchappPromo ();
        }
        
        Custom_LeaderBoard._instance.PostScore (currentLevel);
        CalculateLevelTarget ();
        GetTotalRate (); 	
        OnAppEnter ();
        Refresh_GUI ();
        Refresh_GUI_Single ();
        for (int i = 0; i < INVENTORY_ITMES.Length; i++) {
            INVENTORY_ITMES [i].CheckAvailibility ();
        }
        Calculate_TotalUnlocked ();

        // A save with no coins gets the hand hint, which the first Blocko_Normal_Move hides.
        if (coinCount == 0) {
            NGUITools.SetActiveSelf (handGesture, true);
        }
        Custom_Heyzap.instance.fetchHeyZapRewardedVideo ();
        isDataSet = true;
        
    }
    
    /// <summary>
    /// Takes the time spent away off both booster timers and snaps anything at or below zero to the
    /// -1 sentinel. For example, 40 seconds left with 100 seconds away becomes -60 and then -1,
    /// which ends the booster and resets its count. Timers still above zero set their active flag
    /// again.
    /// </summary>
    void Calculate_BoosterValue ()
    {
        tapRevenueTimer -= (float)booster_secondDiff;
        if (tapRevenueTimer <= 0) {
            tapRevenueTimer = -1f;
		
        }
        doubleRevenueTimer -= (float)booster_secondDiff;
        if (doubleRevenueTimer <= 0) {
            doubleRevenueTimer = -1f;
		
        }
        if (tapRevenueTimer == -1f) {
            booster.tap_timerSpr.fillAmount = 0f;
            Booster_tap_multiplier__over ();
        }	
        if (doubleRevenueTimer == -1f) {
            booster.double_timerSpr.fillAmount = 0f;
            Booster_double_multiplier__over ();
        }
	
        if (tapRevenueTimer != -1f) {
            booster.tap_revenue_lbl.color = booster.boostActiveColor;
            isTapRevenue = true;
        }
		
        if (doubleRevenueTimer != -1f) {
            booster.double_revenue_lbl.color = booster.boostActiveColor;
            isDoubleRevenue = true;
        }
    }

    /// <summary>
    /// Invoked 3 seconds after a level-up to stop the level alpha tween and leave the label fully
    /// visible.
    /// </summary>
    void Dealy_Disable_LevelTA ()
    {
        coinarea.lbl_level.alpha = 1f;
        coinarea.levelTA.enabled = false;
    }

    /// <summary>
    /// Sets levelCoinCount back to 0, so any coins beyond the target do not carry into the next
    /// level. The new level is posted, the target recomputed, and both GUIs refreshed and saved.
    /// </summary>
    void UpgradeLevel ()
    {
        AudioManager._instance.Play_Effect_NewHighScore ();
        coinarea.levelTA.ResetToBeginning ();
        coinarea.levelTA.PlayForward ();
        Invoke ("Dealy_Disable_LevelTA", 3f);
        levelCoinCount = 0;
        currentLevel++;
        Custom_LeaderBoard._instance.PostScore (currentLevel);
        
        CalculateLevelTarget ();
        Refresh_GUI_Single ();
        Refresh_GUI ();
        WriteData ();
    }

    void CalculateLevelTarget ()
    {
        // Level 1 needs 210, level 2 needs 735 and level 3 needs 2572.5, each 3.5 times the
        // previous one.
        nextLevelCoinTarget = 210 * System.Math.Pow (3.5f, currentLevel - 1);
    }

    /// <summary>
    /// Both timestamps are stored as the DateTime.ToBinary value written as text, and the
    /// Get_Second_Difference methods read them back with Convert.ToInt64 and DateTime.FromBinary.
    /// </summary>
    void Save_Current_Time ()
    {
        UnityEngine.PlayerPrefs.SetString ("sysString", DateTime.Now.ToBinary ().ToString ());
    }

    void Save_Current_Booster_Time ()
    {
        UnityEngine.PlayerPrefs.SetString ("sysString_booster", DateTime.Now.ToBinary ().ToString ());
    }

    /// <summary>
    /// Items with a level above 0 count as unlocked. Update starts the automatic rain only when
    /// this is above 0.
    /// </summary>
    public void Calculate_TotalUnlocked ()
    {
        totalUnlocked = 0;
        for (int i = 0; i < INVENTORY_ITMES.Length; i++) {
            if (INVENTORY_ITMES [i].currentLevel > 0) {
                totalUnlocked++;
            }
        }
    }
    
    public void GetTotalRate ()
    {
        totalRate = 0;
        for (int i = 0; i < INVENTORY_ITMES.Length; i++) {
            totalRate += INVENTORY_ITMES [i].currentRate;
        }
    }
    
    /// <summary>
    /// Both branches write the same rate text. Only the visibility of the x2 marker shows whether
    /// double revenue is active.
    /// </summary>
    public void Refresh_GUI_Single ()
    {
        coinarea.lbl_level.text = "Level " + currentLevel.ToString ();
        if (isDoubleRevenue) {
            lbl_TotalRate.text = RDGlobal.FormatNumber (totalRate) + "/sec";
            NGUITools.SetActiveSelf (lbl_x2_1.gameObject, true);
                
        }
        else {
            lbl_TotalRate.text = RDGlobal.FormatNumber (totalRate) + "/sec";
            NGUITools.SetActiveSelf (lbl_x2_1.gameObject, false);
        }
    }
    
    public void Refresh_GUI ()
    {
        lbl_CoinCount.text = RDGlobal.FormatNumberWithComma (coinCount);
        
        for (int i = 0; i < INVENTORY_ITMES.Length; i++) {
            INVENTORY_ITMES [i].Refresh_GUI ();
        }
        coinarea.levelSlider.value = (float)(levelCoinCount / nextLevelCoinTarget);
    }
    
    /// <summary>
    /// Here isDirect is true for Update's automatic rain and false for a player tap. When the pool
    /// has no coin left, the method returns at once, so that tap adds no cash and the GUI is not
    /// refreshed. Automatic rain only spawns visuals. Its income comes from TickSecond.
    /// </summary>
    public void Blocko_Normal_Move (bool isDirect, int count)
    {
        if (!isDirect) {
            AudioManager._instance.Play_CoinClip ();
            Vector3 tempVec = Vector3.zero;
            tempVec.x = UnityEngine.Random.Range (-10, 10);
            tempVec.y = 74.44f;
            gameplay.raincoinBASE_1.transform.localPosition = tempVec;
            tempVec.x = UnityEngine.Random.Range (-7, 7);
            tempVec.y = 58f;
            gameplay.raincoinBASE_2.transform.localPosition = tempVec;
        }
        for (int i = 0; i < count; i++) {
            if (!isDirect) {
                RainCoin rainCoin = RainCoinPool.instance.Fetch_Element ();	
                if (rainCoin == null)
                    return;
            
                rainCoin.transform.parent = RainParent.transform;
                rainCoin.transform.localScale = Vector3.one;
                rainCoin.Make_Up (false);
                rainbase_TS.ResetToBeginning ();
                rainbase_TS.PlayForward ();
                
            }
            else {
                RainCoin rainCoin = RainCoinPool.instance.Fetch_Element ();	
                if (rainCoin == null)
                    return;
                rainCoin.transform.parent = RainParent.transform;
                rainCoin.transform.localScale = Vector3.one;
                rainCoin.Make_Up (true);
                
            }
        }
        NGUITools.SetActiveSelf (handGesture, false);
        
        // For example, a totalRate of 100 gives 6 coins per tap, multiplied by Set_PurchaseFactor
        // while the tap booster is active.
        double tempCash = (totalRate * 0.05f) + 1;
        
        if (!isDirect) {
            if (isTapRevenue) {
                coinCount += tempCash * GameData.Set_PurchaseFactor;
                levelCoinCount += tempCash * GameData.Set_PurchaseFactor;
                if (!isDirect) {
                    Mutliplier_Tween._instance.MakeTween ();
                    
                }
                lastSecondIncome += tempCash * GameData.Set_PurchaseFactor;
            }
            else {
                coinCount += tempCash;
                levelCoinCount += tempCash;
                lastSecondIncome += tempCash;
            }	
        }
        if (!isDirect) {
            coinarea.countBoxTA.ResetToBeginning ();
            coinarea.countBoxTA.PlayForward ();
        }
        
        Refresh_GUI ();
        
        
    }
    
    /// <summary>
    /// For example, a totalRate of 100 pays (100 + 1) * 4 = 404 coins, which count toward both the
    /// balance and the level.
    /// </summary>
    public void Blocko_Level_Finish ()
    {
        double tempCash = (totalRate + 1) * 4;
        
        coinCount += tempCash;
        levelCoinCount += tempCash;
        Refresh_GUI ();
        WriteData ();
    }
    /// <summary>
    /// Checks one item per frame so that a pass over all items is spread across as many frames.
    /// </summary>
    IEnumerator checkCoroutine (){
        for (int i = 0; i < INVENTORY_ITMES.Length; i++) {
            INVENTORY_ITMES [i].CheckAvailibility ();
            yield return new WaitForEndOfFrame ();
        }
    }

    /// <summary>
    /// Here secOffSet is how far tickCounter overshot refreshRate, so the credited time equals the
    /// real elapsed time. For example, with tickCounter at 0.05 and a rate of 100, it credits 5
    /// coins, or 10 under double revenue. Every tick also saves.
    /// </summary>
    public void TickSecond (float secOffSet)
    {
        if (isDoubleRevenue) {
            coinCount += totalRate * 2 * (refreshRate + secOffSet);
            levelCoinCount += totalRate * 2 * (refreshRate + secOffSet);
        }
        else {
            coinCount += totalRate * (refreshRate + secOffSet);
            levelCoinCount += totalRate * (refreshRate + secOffSet);	
        }
        Refresh_GUI ();
        WriteData ();
    }

    void touchObjectPress (GameObject go, bool State)
    {
        if (!State) {
            return;
        }
        Blocko_Normal_Move (false, 1);
    }
    

    /// <summary>
    /// Only opens the rewarded ad. Give_tap_multiplier is the method that actually applies the
    /// booster.
    /// </summary>
    public void Booster_tap_multiplier_click ()
    {
        if (!Custom_Heyzap.instance.isHeyZapRewardedVideoAvaialble ()) {
            return;
        }
        

        CustomHaptic.instance.Trigger_Medium ();
        Custom_Heyzap.instance.ShowHeyZapRewarededVideoAd_Multiplier_tap ();

        Refresh_GUI_Single ();
    }
	
    /// <summary>
    /// Adding 61 to an inactive timer at -1 gives exactly 60 seconds. Adding to an active one
    /// stacks the time, and current_tap_Booster grows to match.
    /// </summary>
    public void Give_tap_multiplier ()
    {
        booster.tap_revenue_lbl.color = booster.boostActiveColor;
        UnityEngine.PlayerPrefs.SetString ("tapRevenue_date", DateTime.Now.ToBinary ().ToString ());
        AudioManager._instance.Play_2hPowerup ();
        
        isTapRevenue = true;
        tapRevenueTimer += 60 + 1;
        
        Refresh_GUI_Single ();
        
        current_tap_Booster ++;
    }
	
    /// <summary>
    /// The tween is only stopped instantly once more than 2 seconds of play time have passed, which
    /// leaves it alone during the startup call from Calculate_BoosterValue.
    /// </summary>
    void Booster_tap_multiplier__over ()
    {
        if (UnityEngine.Time.time > 2) {
            Mutliplier_Tween._instance.DisableInstantly ();
        }
        
        current_tap_Booster = 0;
        isTapRevenue = false;
        tapRevenueTimer = -1;
        booster.tap_revenue_lbl.text = "60s";
        booster.tap_revenue_lbl.color = booster.boostDisableColor;
        Refresh_GUI_Single ();
    }
	
    public void Booster_double_multiplier_click ()
    {
        if (Custom_Heyzap.instance.isHeyZapRewardedVideoAvaialble () == false) {
            return;
        }
        
        CustomHaptic.instance.Trigger_Medium ();
        Custom_Heyzap.instance.ShowHeyZapRewarededVideoAd_Multiplier_revenue ();
        Refresh_GUI_Single ();
    }
	
    /// <summary>
    /// Adding 3601 to -1 gives exactly 3600 seconds, one hour per grant, which matches the 3600 *
    /// current_double_Booster denominator in Update.
    /// </summary>
    public void Give_double_multiplier ()
    {
        UnityEngine.PlayerPrefs.SetString ("doubleRevenue_date", DateTime.Now.ToBinary ().ToString ());
        booster.double_revenue_lbl.color = booster.boostActiveColor;
        AudioManager._instance.Play_2hPowerup ();
        isDoubleRevenue = true;
        doubleRevenueTimer += 60 * 60 + 1;
        
        Refresh_GUI_Single ();
        
        current_double_Booster ++;
        
    }
	
    void Booster_double_multiplier__over ()
    {
        current_double_Booster = 0;
        isDoubleRevenue = false;
        doubleRevenueTimer = -1f;
        booster.double_revenue_lbl.text = "1h";
        
        booster.double_revenue_lbl.color = booster.boostDisableColor;
        Refresh_GUI_Single ();
    }
    
    /// <summary>
    /// Both paths hide the collect buttons. Without an ad ready it only shows the loading
    /// indicator, and with one it plays the offline-bonus ad.
    /// </summary>
    public void OFFLINEBONUS_Double_Collect_Click ()
    {
        if (Custom_Heyzap.instance.isHeyZapRewardedVideoAvaialble () == false) {
            CustomHaptic.instance.Trigger_Medium ();
            NGUITools.SetActiveSelf (offline_Bonus.collectBtn, false);
            NGUITools.SetActiveSelf (offline_Bonus.earnParent_Btn, false);
            
            RewardAD_Loading.instance.ShowIndicator ();
        }
        else {
            CustomHaptic.instance.Trigger_Medium ();
            NGUITools.SetActiveSelf (offline_Bonus.collectBtn, false);
            NGUITools.SetActiveSelf (offline_Bonus.earnParent_Btn, false);
            Custom_Heyzap.instance.ShowHeyZapRewarededVideoAd_Multiplier_offline ();
        }
    }

    public void callback_RewardAd_Available ()
    {
        
        NGUITools.SetActiveSelf (booster.booster_revenue, true);
        NGUITools.SetActiveSelf (booster.booste_tap, true);
    }

    /// <summary>
    /// Without an ad, each booster button stays visible only while its booster runs, so its
    /// countdown keeps showing.
    /// </summary>
    public void callback_RewardAd_UnAvailable ()
    {
        if (!isDoubleRevenue) {
            NGUITools.SetActiveSelf (booster.booster_revenue, false);
        }
        else {
            NGUITools.SetActiveSelf (booster.booster_revenue, true);
        }
        
        if (!isTapRevenue) {
            NGUITools.SetActiveSelf (booster.booste_tap, false);
        }
        else {
            NGUITools.SetActiveSelf (booster.booste_tap, true);
        }
    }
    
    /// <summary>
    /// The doubled tween counts up from the current shown amount by the same step as before. For
    /// example, 600 with a step of 10 climbs to 1200 and then collects automatically.
    /// </summary>
    public void GiveDoubleAmount ()
    {
        offline_Bonus.amount *= 2;
        isDoubleAmountTween = true;
    }
    
    void Update ()
    {
        tickCounter += UnityEngine.Time.deltaTime;
        
        autoTimer += UnityEngine.Time.deltaTime;
        speedCalculateTimer += UnityEngine.Time.deltaTime;
        
        // Every 1.5 seconds this spawns one rain coin per unlocked item, capped at 10.
        if (totalUnlocked > 0 && autoTimer >= 1.5f) {
            Blocko_Normal_Move (true, Mathf.Min (totalUnlocked, 10));
            autoTimer = 0f;
        }
        
        // Both booster countdowns pause while a rewarded ad is showing.
        if (isTapRevenue && !Custom_Heyzap.isRewardADShowing) {
            tapRevenueTimer -= UnityEngine.Time.deltaTime;
            booster.tap_revenue_lbl.text = ((int)tapRevenueTimer).ToString () + "s";

            booster.tap_timerSpr.fillAmount = tapRevenueTimer / (60 * current_tap_Booster);
            if (tapRevenueTimer <= 0) {
                Booster_tap_multiplier__over (); 
                isTapRevenue = false;
            }
        }
        
        if (isDoubleRevenue && !Custom_Heyzap.isRewardADShowing) {
            doubleRevenueTimer -= UnityEngine.Time.deltaTime;
            // The hours, minutes and seconds of the whole seconds left make up the label. For
            // example, 3599.6 shows 00:59:59.
            TimeSpan t = TimeSpan.FromSeconds ((int)doubleRevenueTimer);
            string answer = string.Format ("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);
            
            booster.double_revenue_lbl.text = answer;

			booster.double_timerSpr.fillAmount = doubleRevenueTimer / (3600 * current_double_Booster);
            if (doubleRevenueTimer <= 0) {
                Booster_double_multiplier__over ();
                isDoubleRevenue = false;
            }
        }
        
        
        if (isAmountTween) {
            // offsetAmount is added for every 0.02 seconds of frame time, and it is a sixtieth of
            // the bonus, so the count-up takes about 1.2 seconds whatever the frame rate.
            tempAmount += offsetAmount * (UnityEngine.Time.deltaTime / 0.02f);
            if (tempAmount >= offline_Bonus.amount) {
                tempAmount = offline_Bonus.amount;
                NGUITools.SetActiveSelf (offline_Bonus.collectBtn, true);
                NGUITools.SetActiveSelf (offline_Bonus.earnParent_Btn, true);
                isAmountTween = false;
            }
            offline_Bonus.lbl_amount.text = RDGlobal.FormatNumber_Bonus (tempAmount);
        }
        
        if (isDoubleAmountTween) {
            tempAmount += offsetAmount * (UnityEngine.Time.deltaTime / 0.02f);
            if (tempAmount >= offline_Bonus.amount) {
                tempAmount = offline_Bonus.amount;
                isDoubleAmountTween = false;
            
                Invoke ("OFFLINEBONUS_collect_Click", 0.3f);
                
            }
            offline_Bonus.lbl_amount.text = RDGlobal.FormatNumber_Bonus (tempAmount);
        }
        
        // Bonus tweens and booster countdowns above this line run even before DealyStart has
        // finished.
        if (!isDataSet) {
            return;
        }

        if (tickCounter >= refreshRate) {
            TickSecond (tickCounter - refreshRate);
            tickCounter = 0f;
        }

        // checkCoroutine takes a frame per item, so a new pass starts as the last one ends.
        if (++checkAvailabilityCounter >= INVENTORY_ITMES.Length) {
            checkAvailabilityCounter = 0;
            StartCoroutine ("checkCoroutine");
        }

        // The check is strictly greater than, and only one level is gained per frame even if the
        // coins cover several targets.
        if (levelCoinCount > nextLevelCoinTarget) {
            UpgradeLevel ();
        }
    }
    
    /// <summary>
    /// Coin counts are stored as strings and parsed as doubles. Missing keys fall back to 0 coins
    /// (50000 in test mode), level 1 and inactive boosters at -1.
    /// </summary>
    public void ReadData ()
    {
        if (instance.isTestMode) {
            coinCount = double.Parse (EncryptedPlayerPrefs.GetString ("coinCount", "50000"));
        }
        else {
            coinCount = double.Parse (EncryptedPlayerPrefs.GetString ("coinCount", "0"));
        }
        levelCoinCount = double.Parse (EncryptedPlayerPrefs.GetString ("levelCoinCount", "0"));
        currentLevel = EncryptedPlayerPrefs.GetInt ("currentLevel", 1);
        bonusStatus = EncryptedPlayerPrefs.GetInt ("bonusStatus", 0);
        tapRevenueTimer = EncryptedPlayerPrefs.GetFloat ("tapRevenueTimer", -1);
        doubleRevenueTimer = EncryptedPlayerPrefs.GetFloat ("doubleRevenueTimer", -1);
        current_tap_Booster = EncryptedPlayerPrefs.GetInt ("current_tap_Booster", 0);
        current_double_Booster = EncryptedPlayerPrefs.GetInt ("current_double_Booster", 0);
		
    }
    
    /// <summary>
    /// TickSecond calls this every tick, about every 0.04 seconds, so the stored values stay close
    /// to the live ones.
    /// </summary>
    public void WriteData ()
    {
        EncryptedPlayerPrefs.SetString ("coinCount", coinCount.ToString ());
        EncryptedPlayerPrefs.SetString ("levelCoinCount", levelCoinCount.ToString ());
        EncryptedPlayerPrefs.SetInt ("currentLevel", currentLevel);
        EncryptedPlayerPrefs.SetInt ("bonusStatus", bonusStatus);
        EncryptedPlayerPrefs.SetFloat ("tapRevenueTimer", tapRevenueTimer);
        EncryptedPlayerPrefs.SetFloat ("doubleRevenueTimer", doubleRevenueTimer);
        EncryptedPlayerPrefs.SetInt ("current_tap_Booster", current_tap_Booster);
        EncryptedPlayerPrefs.SetInt ("current_double_Booster", current_double_Booster);
    }
    
    /// <summary>
    /// After the wipe and the item resets, ReadData reloads the saved values, falling back to its
    /// defaults for missing keys, and the derived rate, boosters, target, GUI and unlock count are
    /// recomputed from them.
    /// </summary>
    public void ClearProgress ()
    {
        UnityEngine.PlayerPrefs.DeleteAll ();
        
        for (int i = 0; i < INVENTORY_ITMES.Length; i++) {
            INVENTORY_ITMES [i].ClearProgress ();
        }
        ReadData ();
        GetTotalRate ();
        Calculate_BoosterValue ();
        CalculateLevelTarget ();
        Refresh_GUI ();
        Calculate_TotalUnlocked ();
    }
    
    /// <summary>
    /// A missing key defaults to the current time, which gives 0. Unlike Get_Second_Difference,
    /// this saves the current time again, so each call measures from the previous one.
    /// </summary>
    public double Get_Second_Difference_Booster ()
    {
        double diffSecond;
        DateTime currentDate = DateTime.Now;
        DateTime oldDate;
        long temp = Convert.ToInt64 (UnityEngine.PlayerPrefs.GetString ("sysString_booster", DateTime.Now.ToBinary ().ToString ()));
        oldDate = DateTime.FromBinary (temp);
        diffSecond = currentDate.Subtract (oldDate).TotalSeconds;
        Save_Current_Booster_Time ();
        return diffSecond;
    }

    /// <summary>
    /// The difference can be negative if the clock was set back. sysString changes only through
    /// Save_Current_Time.
    /// </summary>
    public double Get_Second_Difference ()
    {
        double diffSecond;
        DateTime currentDate = DateTime.Now;
        DateTime oldDate;
        long temp = Convert.ToInt64 (UnityEngine.PlayerPrefs.GetString ("sysString", DateTime.Now.ToBinary ().ToString ()));
        oldDate = DateTime.FromBinary (temp);
        diffSecond = currentDate.Subtract (oldDate).TotalSeconds;
        return diffSecond;
    }
    
    void Show_Offline_Bonus_Window ()
    {
        // The offline time counted is capped at 518400 seconds, which is 6 days. A negative
        // secondDiff gives a negative amount and takes the early return below.
        offline_Bonus.amount = totalRate * System.Math.Min (secondDiff, 518400) * offlineFactor;
        if (offline_Bonus.amount < 10) {
            bonusStatus = 0;
            LoadBanner ();
            return;
        }

        NGUITools.SetActiveSelf (offline_Bonus.earnParent_Btn, false);
		NGUITools.SetActiveSelf (offline_Bonus.collectBtn, false);
        NGUITools.SetActiveSelf (offline_Bonus.window, true);
        
        
        // Splits the bonus into 60 steps for the count-up in Update.
        offsetAmount = offline_Bonus.amount / 60;
        tempAmount = 0;
        isAmountTween = true;

    }
    
    public void SHOPAREA_Boost_Click () 
	{
        
        NGUITools.SetActiveSelf (shoparea.boostOverlaySpr, true);
        NGUITools.SetActiveSelf (shoparea.itemsOverlaySpr, false);
        NGUITools.SetActiveSelf (shoparea.boostScroll.gameObject, true);
        NGUITools.SetActiveSelf (shoparea.itemsScroll.gameObject, false);

	}
    
    public void SHOPAREA_Items_Click () 
	{
		NGUITools.SetActiveSelf (shoparea.boostOverlaySpr, false);
		NGUITools.SetActiveSelf (shoparea.itemsOverlaySpr, true);
		NGUITools.SetActiveSelf (shoparea.boostScroll.gameObject, false);
		NGUITools.SetActiveSelf (shoparea.itemsScroll.gameObject, true);

	}
    /// <summary>
    /// Clears the pending flag and saves before adding the bonus. The new coinCount itself is saved
    /// on the next tick.
    /// </summary>
    public void OFFLINEBONUS_collect_Click () {
        AudioManager._instance.Play_AwayBonus ();
        CustomHaptic.instance.Trigger_Medium ();
        bonusStatus = 0;
        WriteData ();
        scorePrefab.DispalyAmount (offline_Bonus.amount);
        coinCount += offline_Bonus.amount; 
        NGUITools.SetActiveSelf (offline_Bonus.window, false);
        Refresh_GUI ();
        LoadBanner ();

    }
    public void temp_FPS ()
    {
        if (fps.gameObject.activeSelf) {
            NGUITools.SetActiveSelf (fps, false);
        }
        else {
            NGUITools.SetActiveSelf (fps, true);
        }
        
    }
    void OnAppEnter ()
    {
       
        if (!UnityEngine.PlayerPrefs.HasKey ("sysString")) {
            Save_Current_Time ();
        }
        if (!UnityEngine.PlayerPrefs.HasKey ("sysString_booster")) {
            Save_Current_Booster_Time ();
        }
        secondDiff = Get_Second_Difference ();
        // A clock set back gives the boosters no time back.
        booster_secondDiff = System.Math.Max (Get_Second_Difference_Booster (), 0);

        // A clock set back by 30 minutes or more takes off the equivalent offline amount instead.
        // For example, -3600 seconds at a rate of 10 removes 1800, and the balance stops at 0.
        if (secondDiff <= -1800) {
            offline_Bonus.amount = totalRate * System.Math.Min (-secondDiff, 518400) * offlineFactor;
            coinCount -= offline_Bonus.amount;
            if (coinCount <= 0) {
                coinCount = 0;
            }
            WriteData ();
        }
        
        // Marked pending before the window logic, which sets it back to 0 when the bonus is under
        // 10.
        bonusStatus = 1;
        Show_Offline_Bonus_Window ();
        Calculate_BoosterValue ();
        
        Custom_Heyzap.instance.StartSDK ();
    }
    
    /// <summary>
    /// The booster timestamp is always saved. The offline timestamp is saved only when no bonus is
    /// pending, so an uncollected bonus is measured again from the older leave time.
    /// </summary>
    void OnAppExit ()
    {
        Save_Current_Booster_Time ();
		if (bonusStatus == 0) {
          	Save_Current_Time ();
		}
    }

    void OnApplicationPause (bool status)
    {
        // A pause value of false means the app is resuming, so resume handling runs again on every
        // return from the background.
        if (status == false) {
            OnAppEnter ();
        }
        else {
            OnAppExit ();
        }
        Custom_PushNotification.instance.OnApplicationPause_Custom (status);
    }
}
