/*
 * Keeps at most one BattleWindow beside the selected tower character and places it by turning
 * map-camera coordinates into UI-camera coordinates. Each frame, doUpdate first checks whether the
 * dialog has ended. An ok result calls onSkillActive, cansel calls onTowerDelete, and either way
 * the window is then destroyed. Otherwise doUpdate refreshes the skill button and may close the
 * window. Outside the tutorial, a touch released outside the window closes it, except for the
 * release that comes right after it opens. skillCheckEvent, onSkillActive and onTowerDelete must
 * be assigned before AddWindow or doUpdate run.
 */
using UnityEngine;
using System.Collections.Generic;

using Calrivio.peripheral;

public class BattleWindowManager : MonoBehaviour {
	[SerializeField]
	private GameObject battleWindowPrefab;

    [SerializeField]
    private Camera mapCameraObject;

    private BattleWindow battle_window;

    public delegate void DpOrbCheck(System.Collections.Generic.List<SkillOrb> check_list);

    public delegate bool isSkillCheck(BaseCharaPrefab bcp);
    public delegate void SkillActive(BaseCharaPrefab bcp);
    public delegate void TowerDelete(BaseCharaPrefab bcp);

    public isSkillCheck skillCheckEvent;
    public SkillActive onSkillActive;
    public TowerDelete onTowerDelete;

    private TowerCharaPrefab chara_prefab;

	private Calrivio.ResMap res_map_data;

    /// <summary>
    /// Set when a window opens and cleared by the next touch release, so that release does not
    /// close the window it just opened.
    /// </summary>
    private bool add_window;

    /// <summary>
    /// While true, touches never close the window. Only TutorialAddWindow sets it.
    /// </summary>
    private bool isTutorial;

    public Camera uiCamera { get { return ui_root.instance.controlCamera; } }

    public TowerCharaPrefab CharaPrefab { get { return chara_prefab; } }

    public void Init(Calrivio.ResMap map_data)
    {
        res_map_data = map_data;
    }

    public void GameRefresh() {
		DeleteWindow();
	}
	
	public void GamePauseRefresh() {
		DeleteWindow();
	}

    /// <summary>
    /// Any window already open is destroyed first. skillCheckEvent is called here, so it must not
    /// be null.
    /// </summary>
    public void AddWindow(ref TowerCharaPrefab bcp, System.Collections.Generic.List<SkillOrb> check_list)
    {
        if (battle_window != null)
        {
            DeleteWindow();
        }
        Debug.Log("createBattleWindow");

        battle_window = BattleWindow.show(battleWindowPrefab, bcp, skillCheckEvent(bcp), bcp.isSkillUsages);

        battle_window.transform.parent = this.transform;

        chara_prefab = bcp;

        if (chara_prefab != null)
        {
            chara_prefab.BattleWindowShowEvent();
        }

        // The orb lamps are set only after battle_window exists, because onDpOrbUpdate does
        // nothing without it.
        this.onDpOrbUpdate(check_list);

        // PosUpdate reads chara_prefab, so it must run after chara_prefab is assigned.
        PosUpdate();
        add_window = true;
    }

    public void TutorialAddWindow(ref TowerCharaPrefab bcp, System.Collections.Generic.List<SkillOrb> check_list)
    {
        this.isTutorial = true;
        AddWindow(ref bcp, check_list);
    }

    /// <summary>
    /// Starts the close animation but keeps battle_window, so doUpdate can read the result and
    /// destroy the window once isEnd is true. If the window is already closing or has ended, this
    /// returns without raising the hide event.
    /// </summary>
    public void CloseWindow()
    {
        if (battle_window != null)
        {
            if (battle_window.AnimeState == CommonDialog.eStatus.close_out || battle_window.isEnd)
            {
                return;
            }
            battle_window.Close();
        }

        if (chara_prefab != null)
        {
            chara_prefab.BattleWindowHideEvent();
        }
    }

    /// <summary>
    /// Destroys the window at once and raises the hide event. chara_prefab keeps pointing at the
    /// last character.
    /// </summary>
    public void DeleteWindow()
    {
        if (battle_window != null)
        {
            battle_window.destroy();
            battle_window = null;
        }

        if (chara_prefab != null)
        {
            chara_prefab.BattleWindowHideEvent();
        }
    }

    /// <summary>
    /// Deletes the window only when it belongs to the given character.
    /// </summary>
    public void DeleteWindow( BaseCharaPrefab bcp )
    {
        if(chara_prefab != null && chara_prefab == bcp)
        {
            DeleteWindow();
        }
    }

    /// <summary>
    /// Places the window 0.5 above and 1.5 to the right of the character. When location.x is at
    /// least ViewSize.x/64 + 1, it also adds ViewSize.x/64 - location.x + 1, which is zero or
    /// negative. For example, with a ViewSize.x of 640 and a location.x of 12, the shift is 1.5 +
    /// (10 - 12 + 1) = 0.5.
    /// </summary>
    public void PosUpdate()
    {
        if (battle_window == null)
        {
            return;
        }

        Vector3 posRight = chara_prefab.gameObject.transform.position;
        posRight.y += 0.5f;

        if(res_map_data.Attribute.ViewSize.x/64 <= chara_prefab.location.x - 1)
        {
            posRight.x += 1.5f;

            posRight.x += res_map_data.Attribute.ViewSize.x/64 - chara_prefab.location.x + 1;
        }
        else
        {
        	posRight.x += 1.5f;
        }

        // The map camera gives a screen point, which is written into the transform and then turned
        // into a UI-camera world position.
        battle_window.transform.localPosition = mapCameraObject.camera.WorldToScreenPoint(posRight);
        battle_window.transform.position = uiCamera.ScreenToWorldPoint(battle_window.transform.position);
    }

    public void windowShowUpdate()
    {
        if (battle_window == null)
        {
            return;
        }

        if (battle_window.AnimeState == CommonDialog.eStatus.close_out || battle_window.isEnd)
        {
            return;
        }

        if (chara_prefab == null || chara_prefab.isDead)
        {
            CloseWindow();
            return;
        }

        if (isTutorial)
        {
            return;
        }

        // A release that comes right after opening only clears add_window. A later release closes
        // the window unless it lands on the window's collider.
        Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;
        if (touch.isReleased(0))
        {
            if (add_window)
            {
                add_window = false;
            }
            else if (!isTpaedButton())
            {
                CloseWindow();
            }
        }
    }

    /// <summary>
    /// A yes result does nothing of its own, but the ended window is still deleted.
    /// </summary>
    public void doUpdate()
    {
        if (battle_window != null)
        {
            if (battle_window.isEnd)
            {
                switch (battle_window.result)
                {
                    case CommonDialog.eResult.ok:
                        onSkillActive(chara_prefab);
                        break;
                    case CommonDialog.eResult.cansel:
                        onTowerDelete(chara_prefab);
                        break;
                    case CommonDialog.eResult.yes:

                        break;
                }
                this.DeleteWindow();
            }
            else
            {
                battle_window.doUpdate(skillCheckEvent(chara_prefab));
                
                this.windowShowUpdate();
            }

        }
    }

    public bool isWindow()
    {
        if (battle_window == null)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Turns the first touch into UI-camera world space and tests it against the window's 2D box
    /// collider.
    /// </summary>
    public bool isTpaedButton()
    {
        if (battle_window == null)
        {
            return false;
        }

        Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;

        Vector2 Vtouch = uiCamera.ScreenToWorldPoint(touch.getPosition(0));

        if (battle_window.HitCollider.OverlapPoint(Vtouch))
        {
            return true;
        }
        return false;
    }

	public void onDpOrbUpdate( System.Collections.Generic.List<SkillOrb> check_list )
    {
		if( battle_window == null ) {
			return;
		}
		battle_window.LampturnCheck( check_list );
	}
}
