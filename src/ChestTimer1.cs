/*
 * Manages a row of pack slots and a single unlock countdown for the one slot the player has
 * claimed, with all progress stored in ObscuredPrefs. CalcTotalPacks turns the stored per-tier
 * counts into AvaibleChests. RefreshStart redraws every slot from that list and from the flags
 * CLAIMPACK, MyChestToOpen, PACKCANBEOPEND and EndOFTimer. ClaimNewChest starts a countdown and
 * persists its end time. UpdateTest2 runs every second to show the remaining time and a gem price,
 * and sets the flags once time runs out. OpenChest either offers a paid unlock or passes the pack
 * to ChrestRewards, removes it from the counts and clears the claim.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI; 

public class ChestTimer1 : MonoBehaviour {
   
   public Text UnlockBorderGemsText;
   
   /// <summary>
   /// Set on every tick that has time remaining, and written to Timer_TEXT only in that branch, so
   /// this initial text never reaches a slot.
   /// </summary>
   private string unbiasedFormatted = "END";
   /// <summary>
   /// Absolute end of the current countdown, persisted as DateTime.ToBinary text under
   /// "unbiasedTimer". Before anything is written it is DateTime.MinValue, so the remaining time is
   /// negative and the timer counts as finished.
   /// </summary>
   private DateTime unbiasedTimerEndTimestamp;
   
   public Material GrayScaleMaterial;
   
   /// <summary>
   /// ChestsGO, ChestGO_Animations, Gems_Text and NoPackAvaible_TextGO are indexed in parallel by
   /// slot. RefreshStart loops to ChestsGO.Count, so each of the others needs at least that many
   /// entries.
   /// </summary>
   public List<GameObject> ChestsGO;
   
   public List<GameObject> ChestGO_Animations;
   
   public List<Text> Gems_Text;
   
   public List<GameObject> NoPackAvaible_TextGO;
   
   /// <summary>
   /// One entry per owned pack, pointing at one of Pack0 to Pack4. Slot i displays
   /// AvaibleChests[i], so the count must not exceed the number of slots.
   /// </summary>
   public List<GameObject> AvaibleChests;
   
   /// <summary>
   /// HeadLine_TEXT, Timer_TEXT and TimerGOs are indexed by slot up to AvaibleChests.Count and by
   /// Chest_TO_Open_Int.
   /// </summary>
   public Text[] HeadLine_TEXT;
   
   public Text[] Timer_TEXT;
   
   public GameObject[] TimerGOs;
   
   /// <summary>
   /// Slot index of the claimed pack, mirrored in MyChestToOpen. A value of -1 means no claim is
   /// active.
   /// </summary>
   int Chest_TO_Open_Int;
   
   public GameObject Pack0;
   public GameObject Pack1;
   public GameObject Pack2;
   public GameObject Pack3;
   public GameObject Pack4;
   
   public GameObject PlayerGO;
   public GameObject RewardGO;
   public GameObject ResetRewards_GO;
   public ChrestRewards chestrewardScript;
   
   /// <summary>
   /// Kept so that UnlockPack_Border can run OpenChest again for the same slot after the gems are
   /// paid.
   /// </summary>
   int LastPressedChestInt;
   
   /// <summary>
   /// Set by UpdateTest2 only while a countdown is running for a claimed slot, so OpenChest offers
   /// the gem unlock only once a price exists.
   /// </summary>
   bool UnlockableBool;
   
   /// <summary>
   /// Derived from the remaining time on each tick. Both unlock methods compare the Gems balance
   /// against it.
   /// </summary>
   int GemPriceInt;
   
   TimeSpan unbiasedRemaining;
   
   public GameObject UnlockPackNow_BorderGO;
   
   public GameObject UnlockNotEnoughGemsBorderGO;
   
   /// <summary>
   /// Expands the five stored counts into a list ordered by tier. For example, Pack1=2 and Pack3=1
   /// give [Pack1, Pack1, Pack3]. A zero or negative count adds nothing.
   /// </summary>
   void CalcTotalPacks(){
   
     int Pack0Int = ObscuredPrefs.GetInt("Pack0");
     
     int Pack1Int = ObscuredPrefs.GetInt("Pack1");
     
     int Pack2Int = ObscuredPrefs.GetInt("Pack2");
     
     int Pack3Int = ObscuredPrefs.GetInt("Pack3");
     
     int Pack4Int = ObscuredPrefs.GetInt("Pack4");
     
     int TotalPackInt = Pack0Int + Pack1Int + Pack2Int + Pack3Int + Pack4Int;
     
     // Cleared first so that repeated refreshes rebuild the list rather than append to it.
     AvaibleChests.Clear();
     
     for (int i = 0; i < Pack0Int; i++)
	 {
	  AvaibleChests.Add(Pack0);
	 }
	 
	 for (int i = 0; i < Pack1Int; i++)
	 {
	  AvaibleChests.Add(Pack1);
	 }
     
     for (int i = 0; i < Pack2Int; i++)
	 {
	  AvaibleChests.Add(Pack2);
	 }
     
     for (int i = 0; i < Pack3Int; i++)
	 {
	  AvaibleChests.Add(Pack3);
	 }
	 
	  for (int i = 0; i < Pack4Int; i++)
	 {
	  AvaibleChests.Add(Pack4);
	 }
	 
   }
   
   /// <summary>
   /// Decrements the stored count for the tier named by the opened slot's sprite: Common→Pack1,
   /// Rare→Pack2, Epic→Pack3, Legendary→Pack4. Any other name leaves every count unchanged.
   /// </summary>
   void RemoveOpendPack(string PackSpriteName){
   
    if(PackSpriteName == "Common"){
    int Pack1Int = ObscuredPrefs.GetInt("Pack1");
    Pack1Int = Pack1Int - 1;
    ObscuredPrefs.SetInt("Pack1", Pack1Int);
    }
    if(PackSpriteName == "Rare"){
    int Pack2Int = ObscuredPrefs.GetInt("Pack2");
    Pack2Int = Pack2Int - 1;
    ObscuredPrefs.SetInt("Pack2", Pack2Int);
    }
    if(PackSpriteName == "Epic"){
    int Pack3Int = ObscuredPrefs.GetInt("Pack3");
    Pack3Int = Pack3Int - 1;
    ObscuredPrefs.SetInt("Pack3", Pack3Int);
    }
    if(PackSpriteName == "Legendary"){
    int Pack4Int = ObscuredPrefs.GetInt("Pack4");
    Pack4Int = Pack4Int - 1;
    ObscuredPrefs.SetInt("Pack4", Pack4Int);
    }
    
   }
   
   void Awake(){
   // Reading the stored timestamp, keeping the current value if not yet written.
   unbiasedTimerEndTimestamp = ReadTimestamp("unbiasedTimer", unbiasedTimerEndTimestamp);
   
   RefreshStart();
   
   // Refreshing timer once per second.
		InvokeRepeating("UpdateTest2", 0, 1);
   
   }
   
   /// <summary>
   /// Redraws the slots in passes, and later passes override earlier ones. First it hides every
   /// slot, then it shows one slot per available pack, then it applies the stored claim and timer
   /// flags. The result depends only on stored values, so it can be called again after any change.
   /// </summary>
   public void RefreshStart(){
   
   CalcTotalPacks();

   // Deactivate All 
   
    for (int i = 0; i < ChestsGO.Count; i++)
    {
         ChestsGO[i].gameObject.SetActive(false);
         NoPackAvaible_TextGO[i].SetActive(true);
         Gems_Text[i].gameObject.SetActive(false);
         ChestGO_Animations[i].SetActive(false);
    }
   
   // Slot i takes its sprite from AvaibleChests[i]. The sprite name is later used as the tier key
   // by OpenChest, ClaimNewChest and RemoveOpendPack.
   for (int i = 0; i < AvaibleChests.Count; i++)
    {
         ChestsGO[i].GetComponent<Image>().sprite = AvaibleChests[i].GetComponent<Packs>().PackSprite;
         ChestsGO[i].gameObject.SetActive(true);
         NoPackAvaible_TextGO[i].SetActive(false);
         ChestGO_Animations[i].SetActive(true);
         Gems_Text[i].gameObject.SetActive(true);
    }
    
    // Activate Dependentaccording to ChestToOpen
    

     Chest_TO_Open_Int = ObscuredPrefs.GetInt("MyChestToOpen");
    
    // With a claim active, the claimed slot shows in colour with its animation, and every other
    // slot turns grey and reads LOCKED.
    if(Chest_TO_Open_Int >= 0){
    
    for (int i = 0; i < AvaibleChests.Count; i++)
    {
        if(i != Chest_TO_Open_Int){
         HeadLine_TEXT[i].text = "LOCKED";
         Timer_TEXT[i].text = string.Empty;
         TimerGOs[i].SetActive(false);
          Gems_Text[i].gameObject.SetActive(false);
         ChestsGO[i].GetComponent<Image>().material = GrayScaleMaterial;
         ChestGO_Animations[i].SetActive(false);
        }else{
         HeadLine_TEXT[i].text = string.Empty;
         ChestGO_Animations[i].SetActive(true);
         ChestsGO[i].GetComponent<Image>().material = null;
        }
    }
    
    }
   
   
   // With no claim, every filled slot reads OPEN so that any of them can be pressed to start a
   // countdown.
   if(Chest_TO_Open_Int < 0){
    
    for (int i = 0; i < AvaibleChests.Count; i++)
    {
        
         HeadLine_TEXT[i].text = "OPEN";
         Timer_TEXT[i].text = string.Empty;
         TimerGOs[i].SetActive(false);
          Gems_Text[i].gameObject.SetActive(false);
        
    }
    }
    
    
    if(Chest_TO_Open_Int >= 0){
     // Timer finished while CLAIMPACK is 1 and PACKCANBEOPEND is 0: every slot is shown in colour
     // as OPEN, undoing the locked look set above.
     if(ObscuredPrefs.GetInt("PACKCANBEOPEND") == 0 && ObscuredPrefs.GetInt("EndOFTimer") == 1 && ObscuredPrefs.GetInt("CLAIMPACK") == 1){
    
    for (int i = 0; i < AvaibleChests.Count; i++)
    {
        
         ChestsGO[i].GetComponent<Image>().material = null;
         HeadLine_TEXT[i].text = "OPEN";
         Timer_TEXT[i].text = string.Empty;
         TimerGOs[i].SetActive(false);
         Gems_Text[i].gameObject.SetActive(false);
        
    }
    
    }
   }
   
   
    if(Chest_TO_Open_Int >= 0){
     // Timer finished and unlocked: only the claimed slot reads OPEN PACK, and the rest stay
     // locked.
     if(ObscuredPrefs.GetInt("PACKCANBEOPEND") == 1 && ObscuredPrefs.GetInt("EndOFTimer") == 1){
    
    for (int i = 0; i < AvaibleChests.Count; i++)
    {

        if(i != Chest_TO_Open_Int){
        
        ChestsGO[i].GetComponent<Image>().material = GrayScaleMaterial;
         HeadLine_TEXT[i].text = "LOCKED";
         Timer_TEXT[i].text = string.Empty;
         TimerGOs[i].SetActive(false);
         ChestGO_Animations[i].SetActive(false);
         Gems_Text[i].gameObject.SetActive(false);
        }else{
        HeadLine_TEXT[i].text = "OPEN PACK";
        ChestsGO[i].GetComponent<Image>().material = null;
        ChestGO_Animations[i].SetActive(true);
        }
        
    }
    
    }
   }
    
   }
   
   /// <summary>
   /// Calls ClaimNewChest first. If no claim is active, this press claims ChestInt and sets
   /// PACKCANBEOPEND to 0, so a fresh press only starts a countdown and never opens the pack at
   /// once.
   /// </summary>
   public void OpenChest(int ChestInt){
   
    LastPressedChestInt = ChestInt;
   
   ClaimNewChest(ChestInt);
   
   // While locked, pressing again only brings up the unlock offer, and only after a tick has
   // priced it.
   if(ObscuredPrefs.GetInt("PACKCANBEOPEND") == 0){

    // UnlockableBool is true only after a tick has seen time remaining on the current claim, so
    // GemPriceInt already holds a current price.
    if(UnlockableBool == true){
     UnlockPackNow();
    }
     
   
   }else{
         if(PlayerGO){
          PlayerGO.SetActive(false);
          }
                  
          if(ResetRewards_GO){
          ResetRewards_GO.GetComponent<CardsThatYouCollect>().ResetCardCounter();
          }
          
          if(RewardGO){
          RewardGO.SetActive(true);
          }
          
          // The claimed pack is opened, whichever slot was pressed.
          ChestInt = Chest_TO_Open_Int;
          
          // The sprite name of the claimed slot chooses the reward tier: Common 0, Rare 1, Epic 2,
          // Legendary 3. Each tier sets PackageInt, then calls CalcAmountOfCards and
          // Click_On_BagOpening in that order.
          chestrewardScript.OpendChest_Name = ChestsGO[ChestInt].GetComponent<Image>().sprite.name;
          
          chestrewardScript.once = false;
          
      if(ChestsGO[ChestInt].GetComponent<Image>().sprite.name == "Common"){
       chestrewardScript.PackageInt = 0;
       chestrewardScript.CalcAmountOfCards(chestrewardScript.PackageInt);
       chestrewardScript.Click_On_BagOpening();
      } 
      
      if(ChestsGO[ChestInt].GetComponent<Image>().sprite.name == "Rare"){
       chestrewardScript.PackageInt = 1;
       chestrewardScript.CalcAmountOfCards(chestrewardScript.PackageInt);
       chestrewardScript.Click_On_BagOpening();
      } 
   
      if(ChestsGO[ChestInt].GetComponent<Image>().sprite.name == "Epic"){
       chestrewardScript.PackageInt = 2;
       chestrewardScript.CalcAmountOfCards(chestrewardScript.PackageInt);
       chestrewardScript.Click_On_BagOpening();
      }
      
      if(ChestsGO[ChestInt].GetComponent<Image>().sprite.name == "Legendary"){
       chestrewardScript.PackageInt = 3;
       chestrewardScript.CalcAmountOfCards(chestrewardScript.PackageInt);
       chestrewardScript.Click_On_BagOpening();
      }
      
      //Remove the opened pack
      
      RemoveOpendPack(ChestsGO[ChestInt].GetComponent<Image>().sprite.name);
      
      // Rebuilds the slots after the count drop, so the opened pack's slot disappears and the
      // later packs shift down one slot.
      RefreshStart();
      
        // Forces every slot to OPEN, because the claim is cleared right after.
        for (int i = 0; i < AvaibleChests.Count; i++)
        {
        
         ChestsGO[i].GetComponent<Image>().material = null;
         HeadLine_TEXT[i].text = "OPEN";
         Timer_TEXT[i].text = string.Empty;
         TimerGOs[i].SetActive(false);
         Gems_Text[i].gameObject.SetActive(false);
        
        }
      
      // Sets CLAIMPACK to 1 and MyChestToOpen to -1, so the next OpenChest press claims a new
      // pack.
      CloseRewardPanel();
      
   }
   
   }
   
   public void CloseRewardPanel(){
   
    ObscuredPrefs.SetInt("CLAIMPACK", 1);
    
    ObscuredPrefs.SetInt("MyChestToOpen", -1);
    
    for (int i = 0; i < AvaibleChests.Count; i++)
    {
         ChestsGO[i].GetComponent<Image>().material = null;
         HeadLine_TEXT[i].text = "OPEN";
         Timer_TEXT[i].text = string.Empty;
         TimerGOs[i].SetActive(false);
         Gems_Text[i].gameObject.SetActive(false);
        
    }
   
   }
   
   /// <summary>
   /// Does nothing unless CLAIMPACK is 1, so pressing another slot during a countdown keeps the
   /// existing claim and end time.
   /// </summary>
   public void ClaimNewChest(int ChestInt){
   
    if(ObscuredPrefs.GetInt("CLAIMPACK") == 1){

   ObscuredPrefs.SetInt("CLAIMPACK", 0);
  
   Chest_TO_Open_Int = ChestInt;

   ObscuredPrefs.SetInt("MyChestToOpen", ChestInt);
   
   ObscuredPrefs.SetInt("PACKCANBEOPEND", 0);
   
   // The new countdown has no gem price until the next tick computes one.
   UnlockableBool = false;
   
   if(ChestsGO[ChestInt].GetComponent<Image>().sprite.name == "Common"){
   
   // FirstEasyPacks gives shorter times to early Common packs. For example, 10 gives 30 s, 7 gives
   // 5 min and 1 gives 120 min, while 0 or below uses Pack1's SecondsToClaim. A value above 10
   // matches no branch, so the previous end time stays.
   int easyPacksInt = ObscuredPrefs.GetInt("FirstEasyPacks");
   
    if(easyPacksInt == 10){
    
    unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(1 * 30);
    
    }
   
    if(easyPacksInt == 9){
    
    unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(1 * 60 * 1);
    
    }
    
    if(easyPacksInt == 8){
    
    unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(1 * 60 * 2);
    
    }
    
    if(easyPacksInt == 7){
    
    unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(1 * 60 * 5);
    
    }
    
    if(easyPacksInt == 6){
    
    unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(1 * 60 * 10);
    
    }
    
    if(easyPacksInt == 5){
    
    unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(1 * 60 * 15);
    
    }
    
    if(easyPacksInt == 4){
    
    unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(1 * 60 * 30);
    
    }
    
    if(easyPacksInt == 3){
    
    unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(1 * 60 * 60);
    
    }
    
    if(easyPacksInt == 2){
    
    unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(1 * 60 * 80);
    
    }
    
    if(easyPacksInt == 1){
    
    unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(1 * 60 * 120);
    
    }
    
    if(easyPacksInt <= 0){

   unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(Pack1.GetComponent<Packs>().SecondsToClaim);
   
   }
   
   

   // Decremented on every Common claim, so after the tenth claim it stays at zero or below and the
   // default time applies.
   easyPacksInt = easyPacksInt -1;
   ObscuredPrefs.SetInt("FirstEasyPacks",easyPacksInt);
   }
  
   if(ChestsGO[ChestInt].GetComponent<Image>().sprite.name == "Rare"){
     unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(Pack2.GetComponent<Packs>().SecondsToClaim);
   }
   
   if(ChestsGO[ChestInt].GetComponent<Image>().sprite.name == "Epic"){
     unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(Pack3.GetComponent<Packs>().SecondsToClaim);
   }
   
   if(ChestsGO[ChestInt].GetComponent<Image>().sprite.name == "Legendary"){
   
     unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(Pack4.GetComponent<Packs>().SecondsToClaim);
   }
   
   // Persisted at once, so the countdown survives a restart even without a pause or quit event.
   WriteTimestamp("unbiasedTimer", unbiasedTimerEndTimestamp);
  
  
   // Reads back the slot just stored, then applies the same locked and unlocked view that
   // RefreshStart uses for a claim.
   Chest_TO_Open_Int = ObscuredPrefs.GetInt("MyChestToOpen");
    
    if(Chest_TO_Open_Int >= 0){
    
    for (int i = 0; i < AvaibleChests.Count; i++)
    {
        if(i != Chest_TO_Open_Int){
         ChestsGO[i].GetComponent<Image>().material = GrayScaleMaterial;
         HeadLine_TEXT[i].text = "LOCKED";
         Timer_TEXT[i].text = string.Empty;
         TimerGOs[i].SetActive(false);
         ChestGO_Animations[i].SetActive(false);
         Gems_Text[i].gameObject.SetActive(false);
        }else{
         HeadLine_TEXT[i].text = string.Empty;
          ChestsGO[i].GetComponent<Image>().material = null;
          ChestGO_Animations[i].SetActive(true);
        }
    }
    
    }
    
    if(Chest_TO_Open_Int >= 0){
     if(ObscuredPrefs.GetInt("PACKCANBEOPEND") == 0 && ObscuredPrefs.GetInt("EndOFTimer") == 1 && ObscuredPrefs.GetInt("CLAIMPACK") == 1){
    
    for (int i = 0; i < AvaibleChests.Count; i++)
    {
        
         ChestsGO[i].GetComponent<Image>().material = null;
         HeadLine_TEXT[i].text = "OPEN";
         Timer_TEXT[i].text = string.Empty;
         TimerGOs[i].SetActive(false);
          Gems_Text[i].gameObject.SetActive(false);
        
    }
    
    }
   }
    
    
    if(Chest_TO_Open_Int >= 0){
     if(ObscuredPrefs.GetInt("PACKCANBEOPEND") == 1 && ObscuredPrefs.GetInt("EndOFTimer") == 1){
    
    for (int i = 0; i < AvaibleChests.Count; i++)
    {

        if(i != Chest_TO_Open_Int){
        
        ChestsGO[i].GetComponent<Image>().material = GrayScaleMaterial;
         HeadLine_TEXT[i].text = "LOCKED";
         Timer_TEXT[i].text = string.Empty;
         TimerGOs[i].SetActive(false);
         ChestGO_Animations[i].SetActive(false);
         Gems_Text[i].gameObject.SetActive(false);
        }else{
        HeadLine_TEXT[i].text = "OPEN PACK";
        ChestsGO[i].GetComponent<Image>().material = null;
        ChestGO_Animations[i].SetActive(true);
        }
        
    }
    
    }
   }
   
   }
   
   }
   
   /// <summary>
   /// The end time is absolute, so the time spent paused still counts toward the countdown after
   /// the value is read back on resume.
   /// </summary>
   void OnApplicationPause(bool paused) {
		if (paused) {
			Debug.Log(" PAUSED!");
			
			WriteTimestamp("unbiasedTimer", unbiasedTimerEndTimestamp);
			
		} else {
		   Debug.Log(" CONTINUE!");
		   
		   unbiasedTimerEndTimestamp = ReadTimestamp("unbiasedTimer", unbiasedTimerEndTimestamp);
		}
	}
	
	void OnApplicationQuit() {
 
			Debug.Log(" QUIT!");
			
			WriteTimestamp("unbiasedTimer", unbiasedTimerEndTimestamp);
		
	}
	
	
	/// <summary>
	/// Confirm handler for the unlock dialog. When the player has enough gems, it ends the
	/// countdown, deducts GemPriceInt and sets PACKCANBEOPEND to 1, so the OpenChest call goes
	/// straight to the open branch. ClaimNewChest inside that call does nothing while CLAIMPACK is
	/// 0.
	/// </summary>
	public void UnlockPack_Border(){
	
	int GemsInt = ObscuredPrefs.GetInt("Gems");
	
	   if(GemsInt >= GemPriceInt){
	   
	   // Writes the current time as the end time and reads it back, so the stored value and the
	   // field agree. The next tick then sees no time left and sets EndOFTimer.
	   WriteTimestamp("unbiasedTimer", UnbiasedTime.Instance.Now());
	    
	   unbiasedTimerEndTimestamp = ReadTimestamp("unbiasedTimer", UnbiasedTime.Instance.Now());
	   
        GemsInt = GemsInt - GemPriceInt;
        ObscuredPrefs.SetInt("Gems", GemsInt);
        
        ObscuredPrefs.SetInt("PACKCANBEOPEND", 1);
        
        UnlockableBool = false;
        
        //OPEN THE CHEST AGAIN, THIS TIME WITHOUT CLAIM OF THE CHEST AND UNLOCK IT
      OpenChest(LastPressedChestInt);
        
        UnlockPackNow_BorderGO.SetActive(false);
        
        GetComponent<PlaySingleSound>().PlaySound();
        
        
	   }else{
	     // Not enough gems shows a separate panel and changes no state.
	     UnlockNotEnoughGemsBorderGO.SetActive(true);
	   }
	
	}
	
	/// <summary>
	/// First step of the paid unlock, which only opens the confirm dialog. Gems are deducted later
	/// in UnlockPack_Border, which checks the balance again.
	/// </summary>
	public void UnlockPackNow(){
	
   int GemsInt = ObscuredPrefs.GetInt("Gems");
	
	   if(GemsInt >= GemPriceInt){
	   
	   UnlockPackNow_BorderGO.SetActive(true);
	      
	   }else{
	     UnlockNotEnoughGemsBorderGO.SetActive(true);
	   }
	
	}
	
	
	/// <summary>
	/// Runs every second. It formats the remaining time and prices the unlock while time remains,
	/// and otherwise marks the timer as ended.
	/// </summary>
	void UpdateTest2()
	{
		unbiasedRemaining = unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now();
		if (unbiasedRemaining.TotalSeconds > 0) {
		
		 // Examples: 7503 s gives "2h 5m", 125 s gives "2m 5s" and 45 s gives "45s".
		 if(unbiasedRemaining.TotalSeconds >= 60 * 60){
		 unbiasedFormatted = unbiasedRemaining.Hours+"h "+unbiasedRemaining.Minutes+"m";
		 }
		 
		 if(unbiasedRemaining.TotalSeconds >= 60 && unbiasedRemaining.TotalSeconds < 60 * 60){
		 unbiasedFormatted = unbiasedRemaining.Minutes+"m "+unbiasedRemaining.Seconds+"s";
		 }
		 
          if(unbiasedRemaining.TotalSeconds < 60){
		 unbiasedFormatted = unbiasedRemaining.Seconds+"s";
		 }
			
			if(Chest_TO_Open_Int >= 0){
			Timer_TEXT[Chest_TO_Open_Int].text = unbiasedFormatted;
			    TimerGOs[Chest_TO_Open_Int].SetActive(true);
			
			
			//One gem per 10 minutes remaining, at least one gem
			float SecondsToGetGems = (float)unbiasedRemaining.TotalSeconds / 600; 
			UnlockableBool = true;
			// Truncates toward zero. For example, 7503 s / 600 = 12.5 gives 12 gems, while 300 s
			// gives 0.5, which becomes 0 and is then raised to 1.
			GemPriceInt = (int)SecondsToGetGems;
			    if(GemPriceInt == 0){
			      GemPriceInt = 1;
			    }
			Gems_Text[Chest_TO_Open_Int].gameObject.SetActive(true);
			Gems_Text[Chest_TO_Open_Int].text = GemPriceInt.ToString();
			
			UnlockBorderGemsText.text = GemPriceInt.ToString(); 
			
			}else{
			  UnlockableBool = false;
			}
		
		// EndOFTimer stays 0 while any time remains, even when no slot is claimed.
		ObscuredPrefs.SetInt("EndOFTimer", 0);
		
			}else{
		// Once no time remains, both flags are set on every tick, with or without a claim, and
		// RefreshStart reads them to choose OPEN or OPEN PACK.
		ObscuredPrefs.SetInt("EndOFTimer", 1);
        ObscuredPrefs.SetInt("PACKCANBEOPEND", 1);
        
		if(Chest_TO_Open_Int >= 0){
		    // CLAIMPACK 0 means a claimed pack is waiting to be opened, so its slot reads OPEN
		    // PACK. Otherwise it reads OPEN.
		    if(ObscuredPrefs.GetInt("CLAIMPACK") == 0){
		     Timer_TEXT[Chest_TO_Open_Int].text = string.Empty;
		      TimerGOs[Chest_TO_Open_Int].SetActive(false);
		      HeadLine_TEXT[Chest_TO_Open_Int].text = "OPEN PACK";
            
             Gems_Text[Chest_TO_Open_Int].gameObject.SetActive(false);			

		    }else{
		        Gems_Text[Chest_TO_Open_Int].gameObject.SetActive(false);
		
			    Timer_TEXT[Chest_TO_Open_Int].text = string.Empty;
			    TimerGOs[Chest_TO_Open_Int].SetActive(false);
		        HeadLine_TEXT[Chest_TO_Open_Int].text = "OPEN";
		    
		    }
		    
		    }
		}
	
		string modeStr;
		if (UnbiasedTime.Instance.IsUsingSystemTime()) {
			modeStr = "Unbiased fallback";
		} else {
			modeStr = "Unbiased timer";
		}
			
	}
	
	
	  /// <summary>
	  /// A missing key returns the text "0", which parses to 0 and yields defaultValue. Any other
	  /// value is decoded with DateTime.FromBinary.
	  /// </summary>
	  DateTime ReadTimestamp(string key, DateTime defaultValue) {
		long timeStamp = Convert.ToInt64(ObscuredPrefs.GetString(key, "0"));
		if (timeStamp == 0) {
			return defaultValue;
		} else {
			return DateTime.FromBinary(timeStamp);
		}
	}

	/// <summary>
	/// ToBinary keeps the DateTimeKind, so ReadTimestamp rebuilds the same instant with FromBinary.
	/// </summary>
	void WriteTimestamp(string key, DateTime time) {
		ObscuredPrefs.SetString(key, time.ToBinary().ToString());
	}
   
}
