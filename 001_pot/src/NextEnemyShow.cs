/*
 * Shows a preview of the next enemy together with its status panel, and runs the preview's exit.
 * setNextEnemyData stores the unit and speed, builds one preview through ObjCreate, fills the
 * labels and enters stay. Setting Cond applies side effects immediately. doUpdate, called each
 * frame, animates every preview and drives the move state, in which the newest preview shrinks
 * away through DelDirect before the state turns to end and the rest are destroyed. EnemyCnt
 * removes previews when the caller's count drops, and NextShow reports whether a wave number is
 * new.
 */
using UnityEngine;
using System.Collections.Generic;

public class NextEnemyShow : MonoBehaviour
{
    public delegate void SetNextShowEnemy(CharaParameter cp, float speed);

    public enum eCond
    {
        _none_,
        hide,
        stay,
        move,
        end,
        end_stay,
    }

    private CharaParameter now_charaParameter_data;

    [SerializeField]
    GameObject nextWaveEnemyPrefab = null;
    [SerializeField]
    private Transform chara_origin;
    [SerializeField]
    private Transform status_origin;
    [SerializeField]
    private DollTypeLabel attack_type_label;
    [SerializeField]
    private headerNum level_label;
    [SerializeField]
    private DollRarityLabel doll_rarity_label;
    [SerializeField]
    private SpriteRenderer doll_name;
    [SerializeField]
    private PlaceLabel place_label;
    eCond _cond;

    public eCond Cond
    {
        get { return _cond; }

        // Only hide, stay, end and end_stay act on assignment: hide and stay toggle the status
        // panel, end destroys every preview and end_stay removes only the newest one. move does
        // nothing here; doUpdate handles it each frame.
        set
        {
            _cond = value;
            switch (_cond)
            {
                case eCond.hide:
                    status_origin.gameObject.SetActive(false);
                    break;
                case eCond.stay:
                    status_origin.gameObject.SetActive(true);
                    break;
                case eCond.end:
                    this.ObjClear();
                    break;
                case eCond.end_stay:
                    this.ObjClear(1);
                    break;
            }
        }
    }

    public void setNextEnemyData(CharaParameter cp, float speed)
    {
        move_speed = speed;
        // The unit must be stored before ObjCreate, which passes it to each new preview. If
        // previews already exist, ObjCreate keeps them, so the old sprite stays while the labels
        // change.
        now_charaParameter_data = cp;
        this.ObjCreate(1);
        this.StatusCreate(cp);
        Cond = eCond.stay;
    }

    public bool isEnd
    {
        get
        {
            return _cond == eCond.end;
        }
    }
    public bool isSoriteStay
    {
        get
        {
            return _cond == eCond.end_stay;
        }
    }

    public void condMove()
    {
        Cond = eCond.move;
    }
    public void condHide()
    {
        Cond = eCond.hide;
    }
    public void condStay()
    {
        Cond = eCond.stay;
    }
    public void SoriteEnd()
    {
        Cond = eCond.end_stay;
    }


    List<NextEnemy> nextShowData = new List<NextEnemy>();
    Vector3 initialPosition = new Vector3(14.0f, 0f, 0f);
    public void Init()
    {
        Cond = eCond.hide;
    }

    int wave = -1;
    float move_speed = 1.0f;
    bool unit_show = true;
    public void GameOverReset()
    {
        ObjClear();
        wave = -1;
        enemyNum = 0;
    }
    public void StatusCreate(CharaParameter cp)
    {
        if (cp == null)
        {
            return;
        }

        this.attack_type_label.setValue(DollTypeLabel.IconVariation.bronze,cp.dollAttackType);
        this.level_label.setValue(cp.level);
        this.doll_rarity_label.setValue(cp.rarity);
        this.place_label.setValue(PlaceLabel.GetPlacePosition(pot.MstData.LibraryDollTypeData.Get(cp.dollAttackType)));

        // The name sprite comes from a bundle and an asset that are both named after the unit's
        // resource name plus "_name"; without the bundle, the previous name sprite remains.
        string AbName = cp.mstUnit.ResName + "_name";
        AssetBundle assetbundle = RuntimeData.GetBundle(AbName);
        if (assetbundle != null)
        {
            this.doll_name.sprite = assetbundle.Load(AbName, typeof(Sprite)) as Sprite;
        }

    }

    public void ObjCreate(int num)
    {
        // Creates nothing while any preview exists, so a second call before clearing is ignored.
        if (nextShowData.Count > 0)
        {
            return;
        }
        Vector3 z = initialPosition;
        float pos_z = -10;
        if (num > 4)
        {
            pos_z = -(36.0f / num);
        }
        else
        {
            z = new Vector3((num - 1) * 5.0f, initialPosition.y, initialPosition.z);
        }
        // These two assignments override the values chosen above, so every preview is placed at
        // local x 0 with no spacing, at initialPosition's y and z.
        z.x = 0f;
        pos_z = 0f;

        for (int i = 0; i < num; i++)
        {
            Vector3 pos = z + new Vector3(pos_z * i, 0f, 0f);
            GameObject created_game_object = Instantiate(nextWaveEnemyPrefab, pos, Quaternion.identity) as GameObject;
            created_game_object.transform.parent = chara_origin;
            created_game_object.transform.localPosition = pos;
            created_game_object.transform.localScale = Vector3.one;
            created_game_object.GetComponent<NextEnemy>().changeCharaSprite(now_charaParameter_data);
            nextShowData.Add(created_game_object.GetComponent<NextEnemy>());
        }

        // Reapplying UnitShow makes new previews follow the current visibility, and shows the
        // status panel when unit_show is true.
        this.UnitShow = unit_show;
    }
    public void ObjClear()
    {
        foreach (NextEnemy me in nextShowData)
        {
            me.Del();
        }
        nextShowData.Clear();
    }
    public void ObjClear(int num)
    {
        if (num < 1)
        {
            return;
        }

        // Removes from the end of the list, newest first. For example, three previews and num 2
        // destroy indices 2 and 1, and a num larger than the count just empties the list.
        for (int i = nextShowData.Count - 1; i > -1; i--)
        {
            nextShowData[i].Del();
            nextShowData.RemoveAt(i);
            num--;
            if (num <= 0)
            {
                break;
            }
        }
    }
    public bool NextShow(int nowWave)
    {
        // Returns true only for a wave number different from the last one seen, and records it;
        // after GameOverReset sets -1, any wave other than -1 counts as new.
        if (nowWave == wave)
        {
            return false;
        }
        wave = nowWave;

        return true;
    }

    int enemyNum = 0;
    public void EnemyCnt(int nowEnemyNum)
    {
        // A rise in count only records the new count; a drop clears that many previews, e.g. 5 to 3 removes
        // two.
        if (enemyNum < nowEnemyNum)
        {
            enemyNum = nowEnemyNum;
            return;
        }
        this.ObjClear(enemyNum - nowEnemyNum);
        enemyNum = nowEnemyNum;
    }

    private void onConditionHide()
    {
    }
    private void onConditionStay()
    {
    }
    private void onConditionMove()
    {
        // With no previews, the move ends at once. Otherwise the newest preview is animated each
        // frame until DelDirect reports done; then it is removed, and end destroys any that are
        // left.
        if (nextShowData.Count <= 0)
        {
            Cond = eCond.end;
            return;
        }
        if (nextShowData[nextShowData.Count - 1].DelDirect(move_speed))
        {
            ObjClear(1);
            Cond = eCond.end;
        }
    }
    private void onConditionEnd()
    {
    }


    public void doUpdate()
    {
        // Previews animate in every state; _none_ and end_stay have no per-frame handler.
        foreach (NextEnemy ne in nextShowData)
        {
            ne.doUpdate();
        }

        switch (_cond)
        {
            case eCond.hide:
                onConditionHide();
                break;
            case eCond.stay:
                onConditionStay();
                break;
            case eCond.move:
                onConditionMove();
                break;
            case eCond.end:
                onConditionEnd();
                break;
        }
    }

    /// <summary>
    /// Performs the same step as the move state but leaves Cond untouched. It returns false while
    /// there is nothing to remove or the newest preview is still fading, and true on the frame that
    /// preview is removed.
    /// </summary>
    public bool DelDirectMain(float speed)
    {
        if (nextShowData.Count <= 0)
        {
            return false;
        }
        if (!nextShowData[nextShowData.Count - 1].DelDirect(speed))
        {
            return false;
        }
        ObjClear(1);
        return true;
    }

    public bool UnitShow
    {
        get
        {
            return unit_show;
        }
        set
        {
            unit_show = value;
            // The status panel is shown only when a preview exists, but it is hidden whenever
            // unit_show is false.
            if (unit_show)
            {
                appear();
                if (nextShowData.Count > 0)
                {
                    status_origin.gameObject.SetActive(true);
                }
            }
            else
            {
                hide();
                status_origin.gameObject.SetActive(false);
            }
        }
    }

    private void hide()
    {
        foreach (NextEnemy ne in nextShowData)
        {
            ne.Hidden();
        }
    }
    private void appear()
    {
        foreach (NextEnemy ne in nextShowData)
        {
            ne.Appear();
        }
    }
}
