/*
 * Detects a long press on touch 0. The caller marks the press start with setTouthPressed, then
 * polls doUpdateTouchChk each frame. That method clears the flag on release or movement and
 * returns true once the hold exceeds the delay.
 */
using UnityEngine;
using Calrivio;
//長押し検出
public class LongPressCheck
{
    private	bool			touth;
    private	float			touth_LastTime;
    private	float			touth_delay = 0.5f;

    public bool isTouth
    {
        get { return touth; }
       
    }

    public float TouthDelay
    {
        set { touth_delay = value; }
    }
    public void forceReset()
    {
        touth = false;
    }

    //---------------------------------------------------------------
    public bool doUpdateTouchChk()
    {
        Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;
        if (touch.isReleased(0))
        {
            TouthDetachChk();
        }
        if (touch.isMoved(0))
        {
            TouthDetachChk();
        }

        return LongTouthChk();
    }
    
    //---------------------------------------------------------------
    public void setTouthPressed()
    {
        touth_LastTime = Time.realtimeSinceStartup;
        touth = true;
    }
    
    //----------------------------------------------------------------
    private bool LongTouthChk()
    {
        if (!touth)
        {
            return false;
        }
        // Real time is used, so timeScale has no effect. With the 0.5 default, a press at 10.0 s
        // reports false at 10.5 and true at 10.6.
        if (Time.realtimeSinceStartup - touth_LastTime <= touth_delay)
        {
            return false;
        }
        return true;   
    }
    //----------------------------------------------------------------
    private void TouthDetachChk()
    {
        if (!touth)
        {
            return;
        }
        touth = false;
    }
}
