/*
 * Keeps the list of status effects attached to one character and turns them into that character's
 * stats. Unless EffectAppend is set, a new effect first marks same-kind entries for erasure,
 * limited to entries of the same Generation when one is given. Each add or clear then
 * recalculates. Marked entries stay in the list until doUpdate, which ticks live effects and then
 * removes erased or null entries. Recalculation sums ratio and direct effects separately, applies
 * them to the character and passes the list to the icon event. Init must run before any add or
 * clear, since recalculation calls into the stored character.
 */
using UnityEngine;
using System.Collections.Generic;	// List use
using pot;	// MstSkillData use

	//ステータス変化を管理するクラス
public class BattleStatusEffectManager{

	//====================================================class
	
	public BattleStatusIconManager.SetBattleStatusEffectList onIconManagerListSetEvent;

	public enum ePhase{
		_none_,
		main,
	}

	//====================================================class

	BaseCharaPrefab self_doll = null;	//参照禁止

	//----------------------------------------------------------
	//ステータス変化データリストへのアクセスです

	private List<BattleStatusEffect> data = new List<BattleStatusEffect>();
	/// <summary>
	/// Returns the list itself, so changes made through it do not trigger a recalculation.
	/// </summary>
	public List<BattleStatusEffect> Data {
		get { return data; }
	}
	/// <summary>
	/// Counts only live entries: with three entries where one is null and one is erased, the result
	/// is 1.
	/// </summary>
	public int DataCount{
		get{
			int count = 0;
			foreach( BattleStatusEffect role in data ){
				if(role==null)  continue;
				if (role.Phase == BattleStatusEffect.EPhase.erase) {
					continue;
				}
				count++;
			}
			return count;
		}
	}

	/// <summary>
	/// Stores the character that recalculation writes to and that DataClear, DataApepend and
	/// doUpdate rely on.
	/// </summary>
	public void Init(BaseCharaPrefab bcp) {
		self_doll = bcp;
    }
		
    //----------------------------------------------------------
    //ステータス変化データリストに関わる関数です

		//ドールに結びついたステータス変化の全データ削除
	public void DataClear(){
		//削除ではなくリリースの状態に移行する
		foreach( BattleStatusEffect role in data ){
			if(role==null)  continue;
			// Entries are only marked here; recalculation skips them at once, and they leave the
			// list on the next doUpdate.
			role.Phase = BattleStatusEffect.EPhase.erase;
		}
		//全データの再計算
		StatusEffectReCalculate( ref self_doll );
	}

	public void DataApepend( BattleStatusEffect bse ){
		if(bse==null){ return; }	//引数がnullならば
		//============================================追加前確認
		//同じ状態の追加データがあるかを見ます
		if (!bse.EffectAppend)
        {
			//ドールが結びついているとき
			if ( bse.Generation!=null ) {
				// Only same-kind entries from this same Generation are replaced, so the same
				// effect from different sources can coexist.
				DollOverlaidReleaseList( bse.EffectKind, bse.Generation );//同じ状態でドールが決まっているものに関してはリストから削除させる
			}else {
				// Without a Generation, every same-kind entry is marked, leaving the new one as
				// the only live entry of its kind.
				ReleaseList( bse.EffectKind );	//状態に対し一つのものにはステータス状態リスト内で解除状態を移行
			}
		}
		//============================================データの追加準備
		//リストに追加
		data.Add( bse );
		//全データの再計算
		StatusEffectReCalculate( ref self_doll );
	}

	public static void AutoSkillEffectCalculate(MstSkillData skill_data, ref CharaParameter setCp ) {

		// Applies the skill's effect straight to the passed parameters, using them as both input
		// and output; the effect list is not touched.
		BattleStatusEffect bse_data_temp = BattleStatusEffect.GetAutoSkillData(skill_data);
		bse_data_temp.DollSetStatus(setCp, ref setCp);
	}

	//============================================

		//最終的にキャラに結びついたステータスを更新するために全て処理させているわけではありません
	public void doUpdate() {
		//データのアップデート
		foreach(BattleStatusEffect bse in data ) {
			// A null or erased entry ends the loop, so entries after it are not ticked in this
			// call.
			if (bse == null) {
				break;
			}
			if (bse.isErase) {
				break;
			}
			//アップデート
			bse.doUpdate();
			//継続表示時間
			if( self_doll!=null && bse.isContinuationStay ) {
				//継続表示時間再開
				bse.RestartContinuation();
				//影響下状態にある場合、状態変化の名称を和訳します
				self_doll.underStatusEffectContinuation(bse);
			}
		}

		//============================================
		//削除リリース処理
		if(self_doll!=null){
			// Skipped when no character is set, so marked entries then stay in the list.
			doUpdateRelease( ref self_doll );
		}
	}
		//削除リリース処理
	private void doUpdateRelease( ref BaseCharaPrefab bcp ) {
		// Matches are collected first because removing from a list while iterating over it with
		// foreach would throw.
		List<BattleStatusEffect> erase_list = new List<BattleStatusEffect>();	//削除リストの作成
		foreach (BattleStatusEffect bse in data) {
			if (bse==null || bse.Phase==BattleStatusEffect.EPhase.erase) {
				erase_list.Add( bse );
			}
		}
		//フェードアウト中の削除
		foreach (BattleStatusEffect bse in erase_list) {
			data.Remove( bse );
		}
		//再計算
		if (erase_list.Count > 0) {
			// Runs only when something was removed, since marked entries were already left out of
			// earlier sums.
			StatusEffectReCalculate( ref bcp );
		}
	}

	//単体の削除
	public void ReleaseList( BattleStatusEffect.StatusEffectKind status_effect_kind ) {
		List<BattleStatusEffect> erase_list = new List<BattleStatusEffect>();	//削除リストの作成
		foreach (BattleStatusEffect bse in data) {
			if (bse==null) {
				continue;
			}
			//同種類の状態があるとき
			if (bse.EffectKind==status_effect_kind) {
				// Only marks the entries; stats change on the next recalculation and the list
				// shrinks on the next doUpdate.
				bse.Phase = BattleStatusEffect.EPhase.erase;
			}
		}
	}

	public void DollOverlaidReleaseList(BattleStatusEffect.StatusEffectKind status_effect_kind, BaseCharaPrefab generation) {
		List<BattleStatusEffect> erase_list = new List<BattleStatusEffect>();	//削除リストの作成
		foreach (BattleStatusEffect bse in data) {
			if (bse == null) {
				continue;
			}
			//同種類の状態があるとき
			if (bse.EffectKind==status_effect_kind && bse.Generation==generation) {
				bse.Phase = BattleStatusEffect.EPhase.erase;
			}
		}
	}

	/// <summary>
	/// Erased entries still in the list also count as a match.
	/// </summary>
	public bool DollOverlaidHanging(BaseCharaPrefab generation) {
		foreach (BattleStatusEffect bse in data) {
			if (bse == null) {
				continue;
			}
			//同じドールに結びついた状態があるとき
			if (bse.Generation == generation) {
				return true;
			}
		}
		return false;
	}

	public void StatusEffectReCalculate(ref BaseCharaPrefab doll) {
		// Two fresh accumulators: each live entry is folded into the one matching its ValueKind,
		// and entries of any other kind are ignored.
		BattleStatusEffect bse_sum_ratio = new BattleStatusEffect();
		BattleStatusEffect bse_sum_direct = new BattleStatusEffect();
		foreach (BattleStatusEffect bse in data) {
			//nullならばスルー
			if( bse == null || bse.Phase== BattleStatusEffect.EPhase.erase) continue;
			//直接加算と割合で分ける
			switch (bse.ValueKind) {
			case BattleStatusEffect.eValueKind.ratio:
				bse_sum_ratio.StatusEffectValueCalculate( bse );
				break;
			case BattleStatusEffect.eValueKind.direct:
				bse_sum_direct.StatusEffectValueCalculate( bse );
				break;
			}
		}
		//パーセンテージに種類を書き換え
		bse_sum_ratio.ValueKind = BattleStatusEffect.eValueKind.ratio;
		bse_sum_direct.ValueKind = BattleStatusEffect.eValueKind.direct;
		//ステータスの反映--ダメージ演算はクラスを跨がない
		bse_sum_ratio.BaseCharaPrefabSetStatus( ref doll, bse_sum_direct );

		//ステ二次処理
		self_doll.StatusNumUpdate();

		//======================================
		//ステータスアイコンの切り替わることを通達
		//======================================
		if( onIconManagerListSetEvent != null ){
			// Handlers receive the live list, which may still hold entries marked for erasure but
			// not yet removed.
			onIconManagerListSetEvent( data );
		}
	}
}
