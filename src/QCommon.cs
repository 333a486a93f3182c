/*
 * Drives the shared menu bar shown over the menu screens. It shows the coin total and current
 * mode, and routes bar button names received through Messenger to screen, ad and platform calls.
 * It also keeps a back stack of visited screens as two parallel ArrayLists, one of GameState
 * values and one of the GameObjects pushed with them. PushPage adds to both, BackPage pops one
 * from each and reopens the screen for the popped state, and ClearAllPage empties both when a game
 * starts. Escape outside gameplay shows an ad and then opens the exit dialog.
 */
using UnityEngine;
using System.Collections;

public class QCommon : MonoBehaviour {

    public GameObject qCommon;
    public UILabel coins;

    public UILabel modeLabel;
    public UISprite modeSprite;

    /// <summary>
    /// Back stack of states; entry i pairs with pageObjArray[i], so both lists must always change
    /// together.
    /// </summary>
    ArrayList pageArray = new ArrayList();
    ArrayList pageObjArray = new ArrayList();

    // Use this for initialization
    void Start()
    {
        Messenger<string>.AddListener("QCommonBtnResponse", QCommonBtnResponse);
        Messenger<bool>.AddListener("ShowQCommon",ShowQCommon);
        Messenger.AddListener("UpdateQCommon", UpdateQCommon);
        Messenger.AddListener("BackPage", BackPage);
        Messenger<GameState, GameObject>.AddListener("PushPage", PushPage);
        Messenger.AddListener("ClearAllPage", ClearAllPage);
        // After the listeners are registered, fills the labels from GameData and shows the bar.
        UpdateQCommon();
        ShowQCommon(true);
    }

    // Update is called once per frame
    void Update()
    {
        // PlayFC sets GAMEPLAY when a game starts, so Escape is ignored during play; each press
        // schedules its own Exit call 1.5 seconds later.
        if (Input.GetKeyDown(KeyCode.Escape) && GameData.gameState != GameState.GAMEPLAY)
        {


            Ads.ads.showAdmob();
            // Invoke finds Exit by its string name, so renaming Exit would silently stop the
            // dialog from opening.
            Invoke("Exit", 1.5f);


        }
    }

    public void Exit()
    {
        U3dCallAndroid.OpenExitDialog();
    }

    public void UpdateQCommon()
    {
        coins.text = string.Empty+GameData.coinCount;

        // Modes not listed here leave the previous label and sprite in place.
        switch (GameData.curMode)
        {
            case GameMode.CompetitiveMode:
                modeLabel.text = "COMPETITIVE MODE";
                modeSprite.spriteName = "CMode";
                break;
            case GameMode.ZombieMode:
                modeLabel.text = "ZOMBIE MODE";
                modeSprite.spriteName = "ZMode";
                break;
            case GameMode.EliteMode:
                modeLabel.text = "ELITE MODE";
                modeSprite.spriteName = "EMode";
                break;
            case GameMode.KnifeMode:
                modeLabel.text = "KNIFE MODE";
                modeSprite.spriteName = "modeknife";
                break;
            case GameMode.SniperMode:
                modeLabel.text = "SNIPER MODE";
                modeSprite.spriteName = "modesniper";
                break;
        }
        
    }

    public void QCommonBtnResponse(string btnname)
    {
        if("Back".Equals(btnname)) {
            BackPage();
        }
        else if ("Setting".Equals(btnname))
        {
            Messenger<bool>.Broadcast("ShowQSetting", false);
        }
        else if ("More".Equals(btnname))
        {
            U3dCallAndroid.ShowMoreGames();
        }
        else if ("Exit".Equals(btnname))
        {
            Ads.ads.showAllAds();
            // As with Escape, the exit dialog waits, here 2 seconds, after the ads call.
            Invoke("Exit", 2);            
        }
        else if ("DeadStrike".Equals(btnname))
        {
            U3dCallAndroid.OpenDownload("com.deadstrike.ds");
        }
        else if ("PlayFC".Equals(btnname))
        {
            // From the mode screen, Play moves to the next setup step: the AI count panel for
            // competitive, knife and sniper modes, and the map for zombie and elite.
            if (GameData.gameState == GameState.QMODE)
            {
                Messenger<bool>.Broadcast("HideQMode", false);
                switch (GameData.curMode)
                {
                    case GameMode.CompetitiveMode:
                        Messenger.Broadcast("ShowQAiCountSetting");
                        break;
                    case GameMode.ZombieMode:
                        Messenger<bool>.Broadcast("ShowQMap", false);
                        break;
                    case GameMode.EliteMode:
                        Messenger<bool>.Broadcast("ShowQMap", false);
                        break;
                    case GameMode.KnifeMode:
                        Messenger.Broadcast("ShowQAiCountSetting");                        
                        break;
                    case GameMode.SniperMode:
                        Messenger.Broadcast("ShowQAiCountSetting");
                        break;

                }
            }
            else {
                // From any other screen, Play closes that screen and starts a match.
                switch (GameData.gameState)
                {
                    case GameState.QMAP:
                        Messenger<bool>.Broadcast("HideQMap", false);
                        // In zombie mode the map leads to the zombie level screen instead, and the
                        // return skips the game-start steps below.
                        if (GameData.curMode == GameMode.ZombieMode)
                        {
                            Messenger<bool>.Broadcast("ShowQZombieLevel", false);
                            return;
                        }
                        break;
                    case GameState.QWEAPONS:
                    case GameState.QPROP:
                    case GameState.QSUITE:
                        Messenger<bool>.Broadcast("HideQWES", false);
                        break;
                    case GameState.QZOMBIELEVEL:
                        Messenger<bool>.Broadcast("HideQZombieLevel", false);
                        break;
                    case GameState.QEQUIPPED:
                        Messenger<bool>.Broadcast("HideQEquiped", false);
                        break;
                    case GameState.QRANK:
                        Messenger<bool>.Broadcast("ShowQRank",false);
                        break;
                }
                // Game start sequence: build the map, switch to GAMEPLAY, show the play view,
                // start the game and refresh play data, hide this bar, and empty the back stack so
                // Back has nothing to reopen.
                Messenger.Broadcast("CreateMap");
                GameData.gameState = GameState.GAMEPLAY;
                Messenger<bool>.Broadcast("ShowPlay",true);
                Messenger.Broadcast("startGame");
                Messenger.Broadcast("updatePlayData");
                Messenger<bool>.Broadcast("ShowQCommon",false);
                Messenger.Broadcast("ClearAllPage");
            }
        }
        else if ("Weapon".Equals(btnname))
        {
            // Navigation buttons pass the current state to HideState before requesting the target
            // screen; their show messages mostly carry false, while BackPage sends true when it
            // reopens the same screens.
            Messenger<GameState>.Broadcast("HideState", GameData.gameState);
            Messenger<GameState, bool>.Broadcast("ShowQWES", GameState.QWEAPONS, false);
        }
        else if ("Shop".Equals(btnname) || "CoinsAdd".Equals(btnname))
        {
            // Shop and the coin plus button both call the Tapjoy offer display rather than opening
            // a screen.
            TapjoyAds.tapJoyAds.ShowOffer();
        }
        else if ("Home".Equals(btnname) || "ChangeMode".Equals(btnname))
        {
            Messenger<GameState>.Broadcast("HideState", GameData.gameState);
            Messenger<bool>.Broadcast("ShowQMode",false);
        }
        else if ("Luck".Equals(btnname))
        {
            Messenger<GameState>.Broadcast("HideState", GameData.gameState);
            Messenger<bool>.Broadcast("ShowQLuck", false);
        }
        else if ("12Map".Equals(btnname))
        {
            Messenger<GameState>.Broadcast("HideState", GameData.gameState);
            Messenger<bool>.Broadcast("ShowQMap", false);
        }
        else if ("Equip".Equals(btnname))
        {
            Messenger<GameState>.Broadcast("HideState", GameData.gameState);
            Messenger<bool>.Broadcast("ShowQEquiped", false);
        }
        else if ("Rank".Equals(btnname))
        {
            Messenger<GameState>.Broadcast("HideState", GameData.gameState);
            // Unlike the other navigation buttons, Rank sends ShowQRank with true; PlayFC from the
            // rank screen sends it with false.
            Messenger<bool>.Broadcast("ShowQRank",true);
        }
    }

    public void ShowQCommon(bool bsq) {
        qCommon.SetActiveRecursively(bsq);
    }

    /// <summary>
    /// Pops one state and one object together. With an empty stack, PopPage gives GameState.NONE
    /// and PopPageObj gives null; NONE has no case, so nothing happens and the null object is never
    /// used. For a listed state, it reopens that screen and deactivates the object pushed with it.
    /// A popped state with no case, such as QRANK, is discarded and its object left as it is.
    /// </summary>
    void BackPage()
    {
        GameState gs = PopPage();
        GameObject go = PopPageObj();
        Debug.Log(gs);
        switch(gs) {
            case GameState.QMAP:
                Messenger<bool>.Broadcast("ShowQMap",true);
                go.SetActiveRecursively(false);
        break;
                    case GameState.QMODE:
                        Messenger<bool>.Broadcast("ShowQMode",true);
                        go.SetActiveRecursively(false);
                        break;
                    case GameState.QLUCK:
                        Messenger<bool>.Broadcast("ShowQLuck",true);
                        go.SetActiveRecursively(false);
                        break;
                    case GameState.QZOMBIELEVEL:
                        Messenger<bool>.Broadcast("ShowQZombieLevel",true);
                        go.SetActiveRecursively(false);
                        break;
                    case GameState.QEQUIPPED:
                        Messenger<bool>.Broadcast("ShowQEquiped",true);
                        go.SetActiveRecursively(false);
                        break;
                    case GameState.QSHOP:
                        Messenger<bool>.Broadcast("ShowQShop",true);
                        go.SetActiveRecursively(false);
                        break;
                    case GameState.QWEAPONS:
                        Messenger<GameState,bool>.Broadcast("ShowQWES",GameState.QWEAPONS,true);
                        go.SetActiveRecursively(false);
                        break;
                    case GameState.QSUITE:
                        Messenger<GameState,bool>.Broadcast("ShowQWES", GameState.QSUITE, true);
                        go.SetActiveRecursively(false);
                        break;
                    case GameState.QPROP:
                        Messenger<GameState,bool>.Broadcast("ShowQWES", GameState.QPROP, true);
                        go.SetActiveRecursively(false);
                        break;


        }
        
        
    }

    /// <summary>
    /// Ignores an object already anywhere in the stack and adds neither entry, which keeps the two
    /// lists the same length; pushing the map object twice leaves a single QMAP entry.
    /// </summary>
    public void PushPage(GameState gs,GameObject go)
    {
        for (int i = 0; i < pageObjArray.Count; i++) {
            if (go == (GameObject)pageObjArray[i]) return;
        }
        Debug.Log("PushPage");
        pageArray.Add(gs);
        pageObjArray.Add(go);
    }

    /// <summary>
    /// Removes and returns the top state, or GameState.NONE when empty; callers must also pop
    /// pageObjArray to keep the pair aligned.
    /// </summary>
    GameState PopPage()
    {
        if (pageArray.Count > 0) {
            GameState tempGs = (GameState)pageArray[pageArray.Count - 1];
            pageArray.RemoveAt(pageArray.Count - 1);
            
            return tempGs;
        }
        return GameState.NONE;
    }
    /// <summary>
    /// Returns the top object without removing it, or null when empty.
    /// </summary>
    GameObject getLastPageObj()
    {
        if (pageObjArray.Count > 0)
        {
            return (GameObject)pageObjArray[pageObjArray.Count - 1];
        }
        return null;
    }
    /// <summary>
    /// Counterpart of PopPage for the object list; returns null when empty.
    /// </summary>
    GameObject PopPageObj()
    {
        if (pageObjArray.Count > 0)
        {
            GameObject tempGo = (GameObject)pageObjArray[pageObjArray.Count - 1];
            pageObjArray.RemoveAt(pageObjArray.Count - 1);
            return tempGo;
        }
        return null;

    }

    /// <summary>
    /// Runs on the ClearAllPage message, which PlayFC broadcasts when a game starts.
    /// </summary>
    public void ClearAllPage() {
        pageObjArray.Clear();
        pageArray.Clear();
    }



}
