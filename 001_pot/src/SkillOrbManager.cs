/*
 * Keeps the on-screen row of skill orbs, appended in arrival order. Removal takes two stages: orbs
 * are first flagged erase, and doCleanup later destroys them and drops them from the list.
 * UpdateShow then lays out the rest again and reports the list through onDpOrbCheck. Adding past
 * MaxOrb flags the oldest live orb. Rainbow orbs match any attribute in CanSkill and in the
 * single-attribute OrbDelete. CanSkill only checks whether enough standing orbs match a doll's
 * cost; it removes nothing.
 */
using UnityEngine;
using System.Collections.Generic;



public class SkillOrbManager : MonoBehaviour {


    [SerializeField] GameObject skillOrbPrefab; //スキルのオーブのプレファブ
    [SerializeField] Transform orb_transform;   //オーブの移動制限
    [SerializeField] Transform orb_tubo;        //チュートリアルポイント

    /// <summary>
    /// Ordered oldest first, since OrbAdd appends. Entries may be destroyed objects or
    /// erase-flagged orbs until doCleanup runs.
    /// </summary>
    private List<SkillOrb> skill_orb_list = new List<SkillOrb>(); //オーブのクラス

	public BattleWindowManager.DpOrbCheck onDpOrbCheck;
	public List<SkillOrb> SkillOrbList{	//オーブのリスト取得
		get{	return	skill_orb_list; }
	}

	/// <summary>
	/// Applies the layer to the object and, recursively, to all its descendants.
	/// </summary>
	void setLayer(GameObject gameObject, int layer)
	{
		gameObject.layer = layer;
		
		for(int i = 0; i < gameObject.transform.childCount; i++)
		{
			setLayer(gameObject.transform.GetChild(i).gameObject,layer);
		}
	}

    public void OrbTransparency( float a )
    {
        if ( skill_orb_list == null )   return;
        foreach( SkillOrb skill in skill_orb_list )
        {
            skill.OrbTransparency( a );
        }
    }


    int maxOrb = 10;     //最大のオーブ
    public int MaxOrb {
        get { return maxOrb; }
        set { maxOrb = value; }
    }


	bool other_mode;
	public bool OtherMode {
		get { return other_mode; }
	}

	public void Init(){
	}

	public void OtherInit(){
		other_mode = false;
	}

	public void doUpdate(){
	}

    public void doCleanup()
    {
        // Entries are collected first and removed after the scan, because removing from
        // skill_orb_list inside its own foreach would throw.
        List<SkillOrb> delList = new List<SkillOrb>();
        foreach( SkillOrb skill_orb in skill_orb_list )
        {
            // ゲームオブジェクトが破棄されていたら消す
            if (skill_orb == null || skill_orb.Cond == SkillOrb.eCond.erase)
            {
                delList.Add(skill_orb);
            }
        }
        foreach( SkillOrb skill_orb in delList )
        {
            // A destroyed orb compares equal to null in Unity, so only live entries are destroyed
            // here; gone entries are just removed.
            if (skill_orb != null) GameObject.Destroy(skill_orb.gameObject);
            skill_orb_list.Remove(skill_orb);
        }
        // Lays the orbs out again only when something was actually removed.
        if (delList.Count > 0) {
            UpdateShow();
        }
    }

    //オーブを並び替え
    public void UpdateShow()
    {
        // Layout starts at the parent's origin, slightly forward on z. Each live orb is placed and
        // then x advances by its width, so orbs of width 1 land at x 0, 1 and 2.
        UnityEngine.Vector3 pos = new Vector3(0.0f, 0.0f, -0.01f);
        Vector3 tubo_pos = Vector3.zero;
        int orb_counter = 5;
        float sizeY = 0.0f;
        int orb_cnt = 0;
        foreach (SkillOrb orb in skill_orb_list)
        {
            //オーブがnullならエラー
            if (orb == null)
            {
                // A null entry is logged and pauses the editor instead of being placed.
                Debug.LogError("errorNumber1:オブジェクトが存在しない");
                Debug.Break();
            }
            else
            {
                //オーブが消去状態でなければ
                if (orb.Cond != SkillOrb.eCond.erase)
                {
                    orb_cnt++;
                    orb.transform.localPosition = pos;
                    pos.x += orb.OrbSize.x;
					// sizeY is 0, so y stays 0 and the orbs form a single row.
					pos.y = sizeY * ( orb_cnt % orb_counter );

					// After the loop this holds the last live orb's world position shifted right
					// by its width, just past the end of the row.
					tubo_pos = orb.transform.position;
					tubo_pos.x += orb.OrbSize.x;
                }
            }
        }
		// With no live orb, tubo_pos stays zero and the marker is not moved.
		if(orb_tubo != null && tubo_pos != Vector3.zero){
			orb_tubo.position = tubo_pos;
		}
		// The callback gets the full list, erase-flagged entries included.
		if ( onDpOrbCheck != null ) onDpOrbCheck( skill_orb_list );
    }

	public bool CanOrbAdd( pot.CharaAttributeKind zokusei ){
        // 属性がNoneだったら追加できないぞ( 配られたデッキにバグがある可能性 )
		if ( zokusei == pot.CharaAttributeKind._none_ ){
			return false;
		}
		return true;
	}

    //オーブ追加
    public void OrbAdd( pot.CharaAttributeKind zokusei  ){
        if ( !CanOrbAdd( zokusei ) ) return;        

        // Only live orbs count: those flagged for erase stay in the list until cleanup, so it
        // can briefly hold more than maxOrb entries.
        if ( maxOrb <= OrbCount() ) {
            // Only the single oldest live orb is flagged, so one add removes at most one orb.
            OldOrbDelete();    //すでに配置してあるスキルオーブが最大数の場合、消えるスキルオーブを探す
        }
        //通常のスキルオーブ追加
        SkillOrb skill_orb = SkillOrb.show(skillOrbPrefab, zokusei);
		skill_orb.transform.parent = orb_transform;
		// The orb and all its children take the container's layer.
		skill_orb.gameObject.layer = orb_transform.gameObject.layer;
		GameObjectCommon.ChildLayerUnifyAll( skill_orb.gameObject, orb_transform.gameObject.layer );
        skill_orb_list.Add(skill_orb);

        //追加オーブのエフェクト
        GameObject effect;
        // The effect is parented under the new orb and given its layer as well.
        effect = EffectManager.createEffect(19, 1, new Vector3(0.0f, 0.0f, -15.0f), Quaternion.identity, skill_orb.transform);
		setLayer(effect,skill_orb.gameObject.layer);
        
        UpdateShow();
    }

    //古いスキルオーブから削除していく
    public void OldOrbDelete()
    {
        // Flags the first live entry, which is the oldest, and stops; doCleanup destroys it later.
        foreach (SkillOrb skill_orb in skill_orb_list)
        {
            //オーブがnullか、オーブがイレースのフラグの時passする
            if (skill_orb == null || skill_orb.Cond == SkillOrb.eCond.erase) continue;

            //オーブ消去の状態で取得
            skill_orb.Cond = SkillOrb.eCond.erase;
            break;
        }
    }

	public void OrbDelete(List<int> list){
		// Works on a copy, so the caller's counts are not used up.
		List<int> del_rquest = new List<int>(list);
		foreach ( SkillOrb skill_orb in skill_orb_list )
		{
			//オーブがnullか、オーブがイレースのフラグの時passする
			if (skill_orb == null || skill_orb.Cond == SkillOrb.eCond.erase) continue;

			// Counts are indexed by attribute value minus one, so the list needs an entry for
			// every attribute value an orb can have. Example: a count of 2 at index 0 flags the
			// first two live orbs whose attribute value is 1.
			if ( del_rquest[ (int)skill_orb.Attribute-1 ] > 0 ){
				del_rquest[ (int)skill_orb.Attribute-1 ]--;
				//オーブ消去の状態で取得
				skill_orb.Cond = SkillOrb.eCond.erase;
			}
		}
	}


    //1種類だけ削除したい時
    public void OrbDelete(pot.CharaAttributeKind attribute, int cnt)
    {
        foreach (SkillOrb skill_orb in skill_orb_list)
        {
            //オーブがnullか、オーブがイレースのフラグの時passする
            if (skill_orb == null || skill_orb.Cond == SkillOrb.eCond.erase) continue;
            // Rainbow orbs count as a match for any attribute.
            if (attribute != skill_orb.Attribute && skill_orb.Attribute != pot.CharaAttributeKind.Rainbow ) continue;

            // Flags the first cnt matches in list order. With cnt 2, attribute A and live orbs A,
            // Rainbow, B, A, the first A and the Rainbow are flagged.
            if (cnt > 0) 
            {
                cnt--;
                //オーブ消去の状態で取得
                skill_orb.Cond = SkillOrb.eCond.erase;
            }
        }
    }

    //全部削除したい時
    public void OrbDeleteAll()
    {
        foreach (SkillOrb skill_orb in skill_orb_list)
        {
            //オーブがnullか、オーブがイレースのフラグの時passする
            if (skill_orb == null || skill_orb.Cond == SkillOrb.eCond.erase)
            {
                continue;
            }
            //オーブ消去の状態で取得
            skill_orb.Cond = SkillOrb.eCond.erase;
        }
    }

    //現在配置してあるオーブ数をカウント
    public int OrbCount()
    {
        // Live means non-null and not flagged erase; this is the count that MaxOrb is checked
        // against.
        int count = 0;
        foreach (SkillOrb skill_orb in skill_orb_list)
        {
            if (skill_orb == null || skill_orb.Cond == SkillOrb.eCond.erase)
            {
                continue;
            }
            count++;
        }
        return count;
    }

    //現在配置してあるスキルオーブにより配置したいドールの配置が可能か
    public bool CanSkill(BaseCharaPrefab bcp)
    {
        // A doll whose skill cannot be used never passes.
        if ( !bcp.isSkillUsages ){
            return false;
        }

        int spOrb = bcp.SpendSkillOrbSelf;
        // 不正データ
        if (spOrb <= 0)
        {
            // A cost of zero or less is treated as bad doll data: it is logged, the editor is
            // paused and false is returned.
            Debug.Log(bcp.getCharaParameter().mstUnit.Name+"のオーブ消費数:"+spOrb);
            Debug.LogError("errorNumber4:配置されたドールが不正です");
            Debug.Break();
            return false;
        }
        foreach (SkillOrb skill_orb in skill_orb_list)
        {
            //オーブがnullか、オーブがステイのフラグじゃないとき
            if (skill_orb == null) continue;
            // Only orbs in the stay condition count, which is stricter than OrbCount's live test.
            if (skill_orb.Cond != SkillOrb.eCond.stay) continue;
            // Example: a cost of 3 with two matching stay orbs and one Rainbow brings spOrb to 0,
            // so the check passes. Nothing is flagged here.
            if (skill_orb.Attribute == bcp.getCharaParameter().attribute || skill_orb.Attribute == pot.CharaAttributeKind.Rainbow ) {
                spOrb--;
            }
        }
        //オーブが足りなければfalse
        if (spOrb > 0) return false;

        return true;
    }
};
