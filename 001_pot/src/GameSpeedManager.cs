/*
 * Switches the game between normal and double speed through Unity's Time.timeScale and swaps two
 * sprites. SpeedChange and SpeedReset both go through the Gear setter, which wraps the value and
 * then calls speedUpdate.
 */
using calrivio;
using System.Collections.Generic;
using UnityEngine;

public class GameSpeedManager : MonoBehaviour
{
    private const int max_gear = 2; // max_gear番目でリセット

    [SerializeField]
    private SpriteRenderer game_speed_button;
    [SerializeField]
    private SpriteRenderer game_speed;
    [SerializeField]
    private List<Sprite> game_speed_button_sprite;
    [SerializeField]
    private List<Sprite> game_speed_sprite;

    private int gear;

    private int Gear
    {
        get { return gear; }
        set
        {
            gear = value;

            // Wraps forward: from gear 1, SpeedChange stores 2, which becomes 0.
            if (gear >= max_gear)
            {
                gear = 0;
            }
            if (gear < 0)
            {
                gear = max_gear ;
            }

            speedUpdate();
        }
    }

    public void Init()
    {
	}

    public void SpeedReset()
    {
        Gear = 0;
    }

    public void SpeedChange()
    {
        Gear++;
    }


    /// <summary>
    /// ゲームスピードを変更
    /// </summary>
    private void speedUpdate()
    {
        // Gear 0 runs at scale 1 and gear 1 at scale 2. The default branch resets gear to 0, so
        // both sprite lists are indexed at 0 or 1 and need two entries.
        switch(gear)
        {
            case 0:
                Time.timeScale = 1;
                break;
            case 1:
                Time.timeScale = 2;
                break;
            default:
                gear = 0;
                Time.timeScale = 1;
                break;
        }

        // スプライト変更
        game_speed_button.sprite = game_speed_button_sprite[gear];
        game_speed.sprite = game_speed_sprite[gear];
    }
}
