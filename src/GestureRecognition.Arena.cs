using UnityEngine;

/// <summary>
/// The arena's side of gesture recognition: the chosen stunt, slow motion, scores and stars,
/// trophies, the five stunts of a competition, popups and leaving the arena.
/// </summary>
public partial class GestureRecognition
{
   public StuntDetails sD;
   public MXSMusicSFX musicSfx;
   public DirectorCamScript directorCam;
   public RagDollAnimation ragdoll;
   public RiderBikeAnims riderBikeScript;
   public Texture blackout;
   public Texture starImage;

   // 0 normal speed, 1 slowing down, 2 held slow, 3 speeding up: the bike and rider colliders drive it.
   public int slomoStatus = 0;

   // Set by the timing bar; gestures are only looked for once it is true, and landing clears it.
   public bool okToStartLookingForGesture = false;

   public int qualityLevel = 0;
   public int compMode = 0;
   public int holdFailIndex = 0;
   public int currentStars = 0;
   public int landingFail = 0;
   public int trophyCountCrash = 0;

   // A competition runs the five stunts of one licence, competitionStunt 1 to 5.
   public int licenseSelected = 0;
   public int competitionStunt = 0;
   public int competitionCompleted = 0;
   private int competitionStars = 0;

   // 3 moves a competition on to its next stunt, 4 ends it.
   public int camFlashStatus = 0;
   public float panelOffsetX1 = 0;
   public float panelOffsetX2 = 0;
   public float panelOffsetX3 = 0;
   public float panelOffsetX4 = 0;
   public float panelOffsetX5 = 0;

   // 6 a stunt is chosen, 7 its run has started.
   public int stuntSelectStatus = 0;

   // Non-zero while a popup is up; the bike ignores taps then.
   public int showPopUpStatus = 0;
   private string popupTitle = null;
   private string popupText = null;

   // Fading out to leave the arena: 10 the main menu, 20 the stunt select scene.
   public int sceneToSwitchTo = 0;
   public bool switchingScene = false;
   public float alphaLevel = 0;
   public int count = 0;
   private float fadeElapsedTime = 0;

   private float starsOffsetX = 0;
   private string[] trophyNames = { "", "BRONZE", "SILVER", "GOLD" };

   public virtual void Awake (){
      qualityLevel = PlayerPrefs.GetInt("qualityLevel");
      compMode = PlayerPrefs.GetInt("CompMode");
      trophyCountCrash = PlayerPrefs.GetInt("trophyCountCrash");
   }

   /// <summary>
   /// The stunt is the one the select screens stored, stunt 1 if none was. A competition plays the
   /// five stunts of the highest licence unlocked, in order.
   /// </summary>
   public virtual void  SelectStunt (){
      stuntType = PlayerPrefs.GetInt("currentStunt");
      if(compMode == 2)
      {
         licenseSelected = 1;
         for(int license = 2; license <= 4; license++)
         {
            if(PlayerPrefs.GetInt("licenseLocked" + license) == 0)
               licenseSelected = license;
         }
         if(competitionStunt == 0)
            competitionStunt = 1;
         stuntType = (licenseSelected-1)*5 + competitionStunt;
         stuntSelectStatus = 6;
      }
      if(stuntType == 0)
         stuntType = 1;
      game.stuntType = stuntType;
   }

   public virtual void  FixedUpdate (){
      // Next in a competition: the licence's next stunt waits for a tap behind the close-up camera.
      if(camFlashStatus == 3)
      {
         camFlashStatus = 0;
         SelectStunt();
         Reset();
         directorCam.Reset();
      }
   }

   /// <summary>
   /// Try Again: the stunt starts over with nothing checked or scored.
   /// </summary>
   public virtual void  Reset (){
      launchStatus = 0;
      gestureStatus = 0;
      totalStuntTime = 0;
      stuntCheckStatus1 = 0;
      stuntCheckStatus2 = 0;
      stuntCheckStatus3 = 0;
      stuntTotalPercent = 0;
      currentStars = 0;
      landingFail = 0;
      stuntData.trick1EndElapsedTime = 0;
      stuntData.trick2EndElapsedTime = 0;
      stuntData.trick3EndElapsedTime = 0;
   }

   /// <summary>
   /// A trick's gesture has ended: the replay performs the trick at this moment, and in the arena a
   /// passed trick is performed now.
   /// </summary>
   public virtual void  EndTrick (){
      int passed = 0;
      if(currentStunt == 1)
      {
         stuntData.trick1EndElapsedTime = totalStuntTime;
         passed = stuntCheckStatus1;
      }
      else if(currentStunt == 2)
      {
         stuntData.trick2EndElapsedTime = totalStuntTime;
         passed = stuntCheckStatus2;
      }
      else if(currentStunt == 3)
      {
         stuntData.trick3EndElapsedTime = totalStuntTime;
         passed = stuntCheckStatus3;
      }
      if(riderBikeScript != null && passed == 1 && game.replayStuntStatus == 0)
         riderBikeScript.PlayStuntSection(stuntType, currentStunt, false);
   }

   /// <summary>
   /// At take-off the close-up camera holds on the rider until PlayBackUpRider. The director's
   /// status stays handed over, so taps in the air are swipes and do not kick start the bike again.
   /// </summary>
   public virtual void  PlayCloseUpRider (){
      directorCam.closeUpCam.transform.position = directorCam.closeupRiderFrontLeftPos.transform.position;
      directorCam.closeUpCam.transform.rotation = directorCam.closeupRiderFrontLeftPos.transform.rotation;
      directorCam.closeUpCam.active = true;
      directorCam.gestureCam.active = false;
   }

   // Nearing the landing, the close-up hands back to the game camera.
   public virtual void  PlayBackUpRider (){
      directorCam.SwitchToGameCam();
   }

   // The music faded down under the slow motion comes back up for the landing.
   public virtual void  CheckForLandingAudio (){
      if(game.replayStuntStatus == 0)
         musicSfx.PlayRaceMusic();
   }

   // In a replay, a failed first trick throws the rider off the bike.
   public virtual void  FallOffBike (){
      ragdoll.TurnOnRagdoll(1);
   }

   /// <summary>
   /// A landed stunt earns 1 star, 2 from 50% and 3 from 85%. The stunt keeps its most stars and
   /// best score, a live run's score adds to the points count and the competition's stars, and
   /// landing a stunt completes the first-time flow, which opens practice and competition.
   /// </summary>
   public virtual void  CalculateStuntScore (){
      if(stuntTotalPercent >= 85)
         currentStars = 3;
      else if(stuntTotalPercent >= 50)
         currentStars = 2;
      else
         currentStars = 1;
      if(game.replayStuntStatus == 0)
      {
         competitionStars = competitionStars + currentStars;
         PlayerPrefs.SetFloat("trophyCountPoints", PlayerPrefs.GetFloat("trophyCountPoints") + stuntTotalPercent);
      }

      if(currentStars > PlayerPrefs.GetInt("stuntStars" + stuntType))
         PlayerPrefs.SetInt("stuntStars" + stuntType, currentStars);
      if(stuntTotalPercent > PlayerPrefs.GetFloat("stuntBestScore" + stuntType))
         PlayerPrefs.SetFloat("stuntBestScore" + stuntType, stuntTotalPercent);
      PlayerPrefs.SetInt("CompletedFTUI", 1);

      ReposStarsToOffscreen();
   }

   // Crashes earn the crash trophy at 5, 12 and 20, as photos do theirs; a level is only ever raised.
   public virtual void  CheckForCrashTrophy (){
      PlayerPrefs.SetInt("trophyCountCrash", trophyCountCrash);
      int level = 0;
      if(trophyCountCrash == 5)
         level = 1;
      else if(trophyCountCrash == 12)
         level = 2;
      else if(trophyCountCrash == 20)
         level = 3;
      if(level > PlayerPrefs.GetInt("trophyLevelAchieve6"))
      {
         PlayerPrefs.SetInt("trophyLevelAchieve6", level);
         ShowPopup("Congratulations!", "You have earned a " + trophyNames[level] + "\ntrophy for Crashing.");
      }
   }

   /// <summary>
   /// The end of a competition: the stars of its five stunts win the licence trophy (5 bronze, 10
   /// silver, 15 gold), and a licence won unlocks the next.
   /// </summary>
   public virtual void  CheckOnTrophyAwarded (){
      int level = 0;
      if(competitionStars >= 15)
         level = 3;
      else if(competitionStars >= 10)
         level = 2;
      else if(competitionStars >= 5)
         level = 1;

      if(level > PlayerPrefs.GetInt("trophyLevelLicense" + licenseSelected))
         PlayerPrefs.SetInt("trophyLevelLicense" + licenseSelected, level);

      if(level > 0)
      {
         if(licenseSelected < 4)
            PlayerPrefs.SetInt("licenseLocked" + (licenseSelected+1), 0);
         ShowPopup("Congratulations!", "You have earned a " + trophyNames[level] + "\ntrophy for License " + licenseSelected + ".");
      }
      else
      {
         ShowPopup("Competition over", "Land the stunts well\nto earn a trophy.");
      }
   }

   public virtual void  ShowPopup ( string title, string text ){
      popupTitle = title;
      popupText = text;
      showPopUpStatus = 1;
   }

   // The rider was still mid-trick when the bike landed.
   public virtual void  ShowTimingPrompt (){
      ShowPopup("Too late!", "Finish each trick\nbefore the bike lands.");
   }

   public virtual void  ReposStarsToOffscreen (){
      starsOffsetX = Screen.width;
   }

   /// <summary>
   /// Drawn over the rest: the stars of a landed stunt sliding in, a popup with its OK button, and
   /// the fade out of the arena.
   /// </summary>
   public virtual void  DrawArenaOverlays (){
      if(game.gameMode >= game.GM_LANDED && currentStars > 0)
      {
         starsOffsetX = starsOffsetX - 40*scaleFactorX;
         if(starsOffsetX < 0)
            starsOffsetX = 0;
         for(int star = 0; star < currentStars; star++)
            GUI.DrawTexture(new Rect(Screen.width/2 + (star-1.5f)*gestS + starsOffsetX, stuntResultY - gestS, gestS, gestS), starImage);
      }

      if(showPopUpStatus != 0)
      {
         GUI.TextArea(new Rect(Screen.width/2 - 250*scaleFactorX, Screen.height/2 - 100*scaleFactorX, 500*scaleFactorX, 150*scaleFactorX), popupTitle + "\n\n" + popupText, bigFont);
         if(GUI.Button(new Rect(Screen.width/2 - 60*scaleFactorX, Screen.height/2 + 60*scaleFactorX, 120*scaleFactorX, 50*scaleFactorX), "OK"))
         {
            showPopUpStatus = 0;
            // The popup that ends a competition leads back to the main menu.
            if(competitionCompleted == 1)
            {
               sceneToSwitchTo = 10;
               switchingScene = true;
            }
         }
      }

      if(switchingScene == true)
         screenOut();
   }

   /// <summary>
   /// Fades to black by 1/24 about every 0.042 s, then loads the scene asked for.
   /// </summary>
   public virtual void  screenOut (){
      GUI.color = new Color(1, 1, 1, alphaLevel);
      GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackout);
      GUI.color = new Color(1, 1, 1, 1);

      if(count > 24)
      {
         if(sceneToSwitchTo == 10)
         {
            if(qualityLevel == 0)
               Application.LoadLevel("MainMenu");
            else
               Application.LoadLevel("InterimMainMenuLite");
         }
         else if(sceneToSwitchTo == 20)
         {
            if(qualityLevel == 0)
               Application.LoadLevel("StuntSelectNew");
            else
               Application.LoadLevel("InterimStuntSelect");
         }
      }

      fadeElapsedTime = fadeElapsedTime + Time.deltaTime;
      if(fadeElapsedTime > 0.042f)
      {
         count = count + 1;
         fadeElapsedTime = 0;
         alphaLevel = alphaLevel + 0.041666668f;
      }
   }
}
