/*
 * Runs the panel where the player picks the AI difficulty and enemy count for competitive, sniper
 * or knife mode. ShowQAiCountSetting loads the saved pair for the current mode into count and
 * hardLevel and highlights the matching difficulty button. ResponseShowQAiCountSettingBtn then
 * changes those two fields as buttons are pressed. The OK button writes them to the mode's saved
 * settings and to GameData, closes the panel and broadcasts ShowQMap. Both entry points arrive as
 * Messenger messages whose listeners are registered in Start.
 */
using UnityEngine;

public class QAiCountSetting : MonoBehaviour {

    public GameObject qAiCountSetting;
    public UILabel countLabel;


    /// <summary>
    /// Enemy count shown in countLabel; ReduceBtn stops at 1, while AddBtn has no upper limit.
    /// </summary>
    private int count = 6;
    /// <summary>
    /// Zero-based difficulty index, compared against the four button pairs in btnBgs.
    /// </summary>
    private float hardLevel;
    /// <summary>
    /// Two backgrounds per difficulty: index 2i is shown when difficulty i is selected and 2i+1
    /// otherwise, so eight entries are read.
    /// </summary>
    public GameObject[] btnBgs;

    // Use this for initialization
    void Start()
    {

        Messenger<string>.AddListener("ResponseShowQAiCountSettingBtn", ResponseShowQAiCountSettingBtn);
        Messenger.AddListener("ShowQAiCountSetting", ShowQAiCountSetting);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ResponseShowQAiCountSettingBtn(string btnname)
    {
        if (btnname.StartsWith("HardLevel"))
        {
            // The number after HardLevel is one-based: HardLevel3 gives hardLevel 2, which shows
            // btnBgs[4] and hides btnBgs[5]; a non-numeric suffix makes int.Parse throw.
            hardLevel = int.Parse(btnname.Replace("HardLevel", string.Empty)) - 1;

            for (int i = 0; i < 4; i++)
            {
                if (i == hardLevel)
                {
                    btnBgs[2 * i].SetActiveRecursively(true);
                    btnBgs[2 * i + 1].SetActiveRecursively(false);
                }
                else
                {
                    btnBgs[2 * i].SetActiveRecursively(false);
                    btnBgs[2 * i + 1].SetActiveRecursively(true);
                }
            }

        }
        else if ("OKBtn".Equals(btnname))
        {
            // Other modes skip saving, but the panel still changes state, closes and shows the
            // map.
            switch (GameData.curMode)
            {
                case GameMode.CompetitiveMode:
                    GameData.saveCompetitiveModeAI(hardLevel);                    
                    GameData.saveCompetitiveModeGCount(count);
                    GameData.terroristsIntelligent = hardLevel;
                    GameData.terroristsCount = count;
                    break;
                case GameMode.SniperMode:
                    GameData.saveSniperModeAI(hardLevel);
                    GameData.saveSniperModeGCount(count);
                    GameData.terroristsIntelligent = hardLevel;
                    GameData.terroristsCount = count;
                    break;
                case GameMode.KnifeMode:
                    GameData.saveKnifeModeAI(hardLevel);
                    GameData.saveKnifeModeGCount(count);
                    GameData.terroristsIntelligent = hardLevel;
                    GameData.terroristsCount = count;
                    break;
            }

            GameData.gameState = GameState.QMODE;
            qAiCountSetting.SetActiveRecursively(false);
            Messenger<bool>.Broadcast("ShowQMap", false);
        }
        else if ("AddBtn".Equals(btnname))
        {
            // Pre-increment updates count before it is written to the label.
            countLabel.text = string.Empty + (++count);
        } 
        else if ("ReduceBtn".Equals(btnname))
        {
            if (count <= 1) return;
            countLabel.text = string.Empty + (--count);
        }

    }

    /// <summary>
    /// Loads the current mode's saved values; in other modes count and hardLevel keep whatever
    /// values they already had.
    /// </summary>
    public void ShowQAiCountSetting()
    {

        GameData.gameState = GameState.QAICOUNTSETTING;
        qAiCountSetting.SetActiveRecursively(true);

        switch (GameData.curMode)
        {
            case GameMode.CompetitiveMode:
                count = GameData.competitiveModeGCount;
                countLabel.text = string.Empty + count;
                hardLevel = GameData.competitiveModeAI;
                break;
            case GameMode.SniperMode:
                count = GameData.sniperModeGCount;
                countLabel.text = string.Empty + count;
                hardLevel = GameData.sniperModeAI;
                break;
            case GameMode.KnifeMode:
                count = GameData.knifeModeGCount;
                countLabel.text = string.Empty + count;
                hardLevel = GameData.knifeModeAI;
                break;
        }
        
        for (int i = 0; i < 4; i++)
        {
            if (i == hardLevel)
            {
                btnBgs[2 * i].SetActiveRecursively(true);
                btnBgs[2 * i + 1].SetActiveRecursively(false);
            }
            else
            {
                btnBgs[2 * i].SetActiveRecursively(false);
                btnBgs[2 * i + 1].SetActiveRecursively(true);
            }
        }

    }

}
