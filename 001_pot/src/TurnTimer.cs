/*
 * Runs a 9.9-second turn countdown through a phase machine driven by doUpdate calls. Init or
 * ResetTime sets init, the next update moves to main, and main subtracts frame time until the
 * timer reaches zero and switches to end, which zeroes the display. Each whole-second change is
 * written to the counter, or, when a log manager was supplied, handed to that manager instead.
 * SetTurnBg swaps the background sprite for turns without a timer.
 */
using UnityEngine;

public class TurnTimer : MonoBehaviour
{
    private const float TURN_TIME = 9.9f;   //制限時間(秒単位)

    [SerializeField]
    headerNum count;
    [SerializeField]
    SpriteRenderer bg;      //制限時間が0(CPU操作)の時のBG。CPU操作中を分かりやすくするために用意
    [SerializeField]
    Sprite[] bgImage;

    public enum ePhase
    {
        none = 0,
        init,       //障害物生成の通知を飛ばす
        main,
        end,    //終了
        wait,   //全員の同期が取れるまで待つステート

    }

    ePhase _phase;
    public ePhase Phase
    {
        get { return _phase; }
        set
        {
            _phase = value;

            switch (_phase)
            {
                case ePhase.end:
                    count.setValue(0);
                    break;
            }
        }
    }

    public bool isEnd
    {
        get { return _phase == ePhase.end; }
    }

    private float timer = TURN_TIME;
    private int show_num = 999;
    private CommandoLogManager commando_log_manager;

    public void Init(CommandoLogManager commando_log_manager)
    {
        count.setValue(9);
        this.Phase = ePhase.init;
        this.commando_log_manager = commando_log_manager;
    }

    public void ResetTime()
    {
        Phase = ePhase.init;
        timer = TURN_TIME;
        // Truncates 9.9 to 9, so the display starts at 9.
        show_num = (int)timer;
        count.setValue(show_num);
    }

    public void SetTimerNum(int num)
    {
        show_num = num;
        count.setValue(show_num);
    }

    public void SetTurnBg(int num)
    {
        var value = bg.gameObject.transform.localPosition;
        // num 0 shows the counter with sprite 0 at y -1. Values 1 to 3 hide the counter, pick that
        // sprite and move it to y -2. Any other value writes the position back unchanged.
        if (num == 0)
        {
            count.gameObject.SetActive(true);
            bg.sprite = bgImage[0];
            value.y = -1f;
        }
        else if (num > 0 && num <= 3)
        {
            count.gameObject.SetActive(false);
            bg.sprite = bgImage[num];
            value.y = -2f;
        }
        bg.gameObject.transform.localPosition = value;
    }

    public void doUpdate()
    {
        switch (Phase)
        {
            case ePhase.none:
                break;
            case ePhase.init:
                Phase = ePhase.main;
                break;
            case ePhase.main:
                // Redraws only when the whole-second part changes. For example, 9.9 down to 9.0
                // stays at 9, and 8.99 shows 8. After Init, show_num is 999, so the first main
                // update always writes 9.
                if ((int)timer != show_num)
                {
                    show_num = (int)timer;
                    if (commando_log_manager == null)
                    {
                        count.setValue(show_num);
                    }
                    else
                    {
                        commando_log_manager.TurnTimerSetLogAppend(show_num);
                    }
                }
                // The timer is checked before subtracting, so end is reached on the update after
                // it drops to zero or below. The timer is then clamped to 0.
                if (timer <= 0f)
                {
                    timer = 0f;
                    Phase = ePhase.end;
                }
                else
                {
                    timer = timer - Time.deltaTime;
                }

                break;
            case ePhase.end:
                break;
        }
    }
}
