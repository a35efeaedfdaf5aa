/*
 * Builds and runs a quest-result dialog. show instantiates the prefab, fills the three quest-name
 * labels, then sets the coin reward and the per-quest and total star sprites before starting a
 * timed reveal. The star sprites are enabled from the achievement flags at once, while the
 * clearStarObject and totalStarObject containers are switched on one by one by the ShowStar
 * coroutine. skip switches them all on together. NextFlag turns true when the reveal ends or is
 * skipped, so callers can poll it to move on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AchievementDialog : CommonDialog
{

    [SerializeField]
    SpriteRenderer[] clear_star;
    [SerializeField]
    SpriteRenderer[] total_star;

    [SerializeField]
    headerNum coin;

    // 表示するクエスト名
    [SerializeField]
    TextMesh[] achi_text;

    [SerializeField]
    GameObject[] clearStarObject;

    [SerializeField]
    GameObject totalStarObject;

    /// <summary>
    /// スキップ用
    /// </summary>
    public  bool NextFlag = false;

    public static AchievementDialog show(GameObject prefab, bool[] achi, int reward_coin)
    {
        GameObject obj = Instantiate(prefab) as GameObject;
        AchievementDialog achi_dialog = obj.GetComponent<AchievementDialog>();

        // Init must run before setAchievement so the labels are filled before the reveal coroutine
        // starts.
        achi_dialog.Init();

        achi_dialog.setAchievement(achi, reward_coin);

        return achi_dialog;
    }

    /// <summary>
    /// スキップ
    /// </summary>
    public void skip()
    {
        // Activates the same objects ShowStar would, so the end state matches a completed reveal.
        clearStarObject[0].SetActive(true);
        clearStarObject[1].SetActive(true);
        clearStarObject[2].SetActive(true);
        totalStarObject.SetActive(true);
        NextFlag = true;
    }

    void Init()
    {
        string[] data = new string[]{ pot.MstData.LibraryTextData["acm-1"], pot.MstData.LibraryTextData["acm-2"], pot.MstData.LibraryTextData["acm-3"] };

        // Labels are paired by position with the three text keys; a null label is skipped but
        // still advances the index.
        int i = 0;
        foreach (TextMesh text in achi_text)
        {
            if (text != null)
            {
                text.text = data[i];
            }

            i++;
        }
    }

    IEnumerator ShowStar()
    {
        // Each step waits 0.5 s, so NextFlag turns true about 2.5 s after the coroutine starts.
        yield return new WaitForSeconds(0.5f);

        clearStarObject[0].SetActive(true);

        yield return new WaitForSeconds(0.5f);

        clearStarObject[1].SetActive(true);

        yield return new WaitForSeconds(0.5f);

        clearStarObject[2].SetActive(true);

        yield return new WaitForSeconds(0.5f);

        totalStarObject.SetActive(true);

        yield return new WaitForSeconds(0.5f);

        NextFlag = true;
    }
    void setAchievement(bool[] achi, int reward_coin)
    {
        if ( this.coin != null )
        {
            coin.setValue( reward_coin );
        }

        // With null flags the method returns before starting ShowStar, so NextFlag stays false
        // until skip is called.
        if (achi == null) return;

        foreach (SpriteRenderer sr in total_star)
        {
            if (sr == null) continue;
            sr.enabled = false;
        }

        // For flags {true, false, true}: clear_star[0] and clear_star[2] are shown, clear_star[1]
        // is hidden, total is 2, and total_star[0] and total_star[1] are enabled.
        int total = 0;
        for (int i = 0; i < achi.Length; i++)
        {
            if (clear_star.Length <= i)
            {
                break;
            }

            clear_star[i].enabled = achi[i];

            if (achi[i])
                total++;
        }
        for( int i = 0; i < total; i ++ )
        {
            if( total_star.Length <= i )
            {
                break;
            }

            total_star[i].enabled = true;
        }

        StartCoroutine( ShowStar() );
    }
}
