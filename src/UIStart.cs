/*
 * Handles the start-screen buttons: it shows the previous level number, picks a share text by
 * system language, opens the rating link and shows the platform leaderboard.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIStart : Singleton<UIStart>
{
    public string defultTxtChinese;
    public string defultTxtEnglish;
    public string defultTxtJapanese;
    public string ShareUrl;
    public string RateUrl;

    [HideInInspector]
    public string defultTxt;

    public Text levelTxt;

    // Use this for initialization
    void Start()
    {
        levelTxt.text = (GameManager.Instance.levelIndex-1).ToString();
    }

    public void OnShareButtonClick()
    {
        // SystemLanguage names are compared as strings, and only simplified Chinese and Japanese
        // have their own text; every other language, traditional Chinese included, falls back to
        // English.
        switch (Application.systemLanguage.ToString())
        {
            case "ChineseSimplified":
                {
                    defultTxt = defultTxtChinese;
                    break;
                }
            case "Japanese":
                {
                    defultTxt = defultTxtJapanese;
                    break;
                }
            default:
                {
                    defultTxt = defultTxtEnglish;
                    break;
                }
        }
    }

    public void OnRateButtonClick()
    {
        Application.OpenURL(RateUrl);
    }

    public void OnRankButtonClick()
    {
        Social.ShowLeaderboardUI();
    }
}
