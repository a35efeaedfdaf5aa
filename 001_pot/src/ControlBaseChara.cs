/*
 * Keeps the list of spawned characters and drives them from outside. Init stores the map, wave,
 * crystal and resource-map references. setDelegateCommonInit copies every event handler and the
 * current flags onto one character, and the doUpdate methods pass each per-frame phase to every
 * character in list order. TouchMain hit-tests the first touch against child colliders. doCleanup
 * and ChkCharaVanish take characters out of the list and hand them to CharaDelete, which raises
 * onDelete before telling the prefab to delete itself. The list-wide setters push one flag or
 * state onto each non-null entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 味方のコントロールクラス
/// </summary>
public class ControlBaseChara : MonoBehaviour {
	/// <summary>
	/// pe.starDataのインスタンスオブジェクト
	/// </summary>
	protected MapDataStructure mapData;

	/// <summary>
	/// res_map_dataのインスタンスオブジェクト
	/// </summary>
	protected Calrivio.ResMap res_map_data;

	/// <summary>
	/// ソウルクリスタルコントロールクラス
	/// </summary>
	protected ControlSoulCrystal controlSoulCrystal;

	///<summary>キャラクターのドロップイベント</summary>
	public MainBattleChara.DropEvent onDropEvent;

	/// <param name="tcp">生成された味方オブジェクトの情報。</param>
	public delegate void Select(TowerCharaPrefab tcp);
    /// <summary>
    /// Given the acting character, returns the characters its skill attack should hit;
    /// setDelegateCommonInit rewraps it as BaseCharaPrefab.SkillAttackSearchEvent.
    /// </summary>
    public delegate System.Collections.Generic.List<BaseCharaPrefab> SkillAttackSearchEvent(BaseCharaPrefab selfData);
	/// <summary>画面触れた時のイベント</summary>
	public Select onSelect;
    // キャラをタップした時のイベント.
    public Select onTaped;


    /// <summary>投擲物が追加された時のイベント</summary>
    public ControlProjectile.ProjectileEvent onProjectileAdd;
	public MainBattleChara.BlockSearchEvent onBlockSearch;
	public MainBattleChara.AttackSearchEvent onAttackSearch;
	public MainBattleChara.SkillSearchEvent onSkillSearch;
	public MainBattleChara.NinjaAttackSearchEvent onNinjaAttackSearch;
	public MainBattleChara.RaptoresSearchEvent onRaptoresSearch;
	public MainBattleChara.RangeAttackSearch onRangeAttackSearch;
	public ControlBaseChara.SkillAttackSearchEvent onSkillAttackSearch;
	public MainBattleChara.ContactSearchEvent onContactSearch;

	/// <summary>食らい判定を設定する</summary>
	public MainBattleChara.BattleEffectCreator onBattleEffectCreator;

	/// <summary>NumEffectを作る</summary>
	public MainBattleChara.DamageNum onDamageNum;
	public MainBattleChara.CutinEvent onSkill_CharaCutin;

	/// <summary>このコントローラーこの味方を削除させる共通のデリゲートメソッド</summary>
	public MainBattleChara.onDelete onDelete;
	public MainBattleChara.onAttackSE_Event onAttackSE;
	public MainBattleChara.onUnderAttackSE_Event onUnderAttackSE;
	public MainBattleChara.onSkillSE_Event onSkillSE;

    public MainBattleChara.DamageNum onRecoveryNum;

    public MainUpdate.AchievementCheck onAchievementCheck;

	public MainUpdate.EnemyKillAddEvent onEnemyKillAdd;
	public MainBattleChara.onSkillCircleEvent onSkillCircle;

	public MainBattleChara.StandByDirectionTargetPos onStandByDirectionTargetPos;
	public MainUpdate.OrbCreate onOrbCreate;
	public MainUpdate.onGetValueEvent onGetCost;
	public MainUpdate.onGetValueEvent onGetOrb;
	public MainUpdate.SkillCostGet onSkillCostGet;
	public MainBattleChara.onSummonGateEvent onSummonGate;
	public MainUpdate.PsychicsAttack onPsychicsAttack;
	public MainUpdate.ProjectileCancelEvent onProjectileCancel;
	public MainUpdate.HariteAttack onHariteAttack;
	public MainBattleChara.TotalUnderDamageEvent onTotalUnderDamage;

	/// <summary>
	/// ログマネージャ
	/// </summary>
	public CommandoLogManager commando_log_manager = null;

	public bool multi_mode = false;

    /// <summary>
    /// Setting MasterClient pushes the value to characters already in the list, and
    /// setDelegateCommonInit copies it onto characters added later.
    /// </summary>
    private bool master_client = true;
	public bool MasterClient {
		get { return master_client; }
		set {
			master_client = value;
			var list = baseCharaPrefab;
			foreach (var chara in list) {
				if(chara == null) {
					continue;
				}
				chara.isMasterClient = master_client;
			}
		}
	}

	/// <summary>
	/// 指定味方オブジェクトを返す
	/// </summary>
	/// <returns>指定味方オブジェクト</returns>
	/// <param name="i">味方オブジェクト番号</param>
	public BaseCharaPrefab getBaseCharaPrefab(int i){
		// Out-of-range indices at or above Count return null, but a negative index still reaches
		// the List indexer and throws; with three entries, i=3 gives null and i=-1 throws.
		if(baseCharaPrefab.Count <= i)
			return null;
		return baseCharaPrefab[i];
	}
	/// <summary>
	/// 味方のリストのカウント
	/// </summary>
	/// <returns>味方のリストのカウント</returns>
	public int FieldCharaCount{
		get{
			// Counts every slot, including null and erased entries.
			return baseCharaPrefab.Count;
		}
	}
	/// <summary>
	/// ファイアウォールではない味方のリストのカウント
	/// </summary>
	/// <returns>ファイアウォールではない味方のリストのカウント</returns>
	public int FieldActiveCharaCount{
		// Skips null entries, erased ones and those flagged isEnemyPosFix; a list of four holding
		// one null and one erased character returns 2.
		get{
			int ret = 0;
			foreach(var c in baseCharaPrefab){
				if(c == null)
					continue;
				if(c.isErase)
					continue;
				if(c.isEnemyPosFix)
					continue;
				ret ++;
			}
			return ret;
		}
	}
	/// <summary>
	/// ボスが作成されるかどうかのチェック
	/// </summary>
	/// <returns>true. ボス出現</returns>
	public bool isBossCreateCheck{
		get{
			// True as soon as one character passes the FieldActiveCharaCount filters.
			return FieldActiveCharaCount > 0;	//オートキャラ除外
		}
	}

    /// <summary>
    /// List order is the order in which every per-character loop below visits characters.
    /// </summary>
    public List<BaseCharaPrefab> baseCharaPrefab = new List<BaseCharaPrefab>();

    /// <summary>
    /// カメラ。
    /// </summary>
    public Camera camera;

	public GameObject charaObject;
	protected WaveManager enemyWaveManager;

	public bool unit_status_bar = true;

    /// <summary>
    /// Read only by setDelegateCommonInit, so setting CanSkill affects characters added afterwards;
    /// SetSkillUsed changes characters already in the list.
    /// </summary>
    private bool can_skill = true;
    public bool CanSkill {
        set {
            can_skill = value;
        }
    }
	
	/// <summary>
	/// Must run before setDelegateCommonInit, which copies res_map_data and unit_status_bar onto
	/// each character.
	/// </summary>
	public void Init(MapDataStructure mds, WaveManager wm, ControlSoulCrystal sCrystal, Calrivio.ResMap res_map, bool bar){
		mapData = mds;
		enemyWaveManager = wm;
		controlSoulCrystal = sCrystal;
		res_map_data = res_map;
        unit_status_bar = bar;

    }

    /// <summary>
    /// 共通で追加する情報。
    /// </summary>
    public void setDelegateCommonInit(BaseCharaPrefab bcp)
    {
        bcp.UnitStatusBar = unit_status_bar;
        bcp.setResMapData(res_map_data);

        //各エネミープレハブに弾が生成された時にするイベント追加
        bcp.onProjectileAdd = new ControlProjectile.ProjectileEvent(onProjectileAdd);
        bcp.onBlockSearch = new MainBattleChara.BlockSearchEvent(onBlockSearch);
        bcp.onAttackSearch = new MainBattleChara.AttackSearchEvent(onAttackSearch);
        bcp.onSkillSearch = new MainBattleChara.SkillSearchEvent(onSkillSearch);
        bcp.onContactSearch = new MainBattleChara.ContactSearchEvent(onContactSearch);
        bcp.onSkillAttackSearch =  new BaseCharaPrefab.SkillAttackSearchEvent(onSkillAttackSearch);
        bcp.onRangeAttackSearch = new MainBattleChara.RangeAttackSearch(onRangeAttackSearch);
        bcp.onNinjaAttackSearch = new MainBattleChara.NinjaAttackSearchEvent(onNinjaAttackSearch);
        bcp.onRaptoresSearch = new MainBattleChara.RaptoresSearchEvent(onRaptoresSearch);

        bcp.onBattleEffectCreator = new MainBattleChara.BattleEffectCreator(onBattleEffectCreator);
        // onSkill_CharaCutin is the only handler checked for null, so it is the only one that may
        // be left unset.
        if(onSkill_CharaCutin != null){
            bcp.onSkill_CharaCutin = new MainBattleChara.CutinEvent(onSkill_CharaCutin);
        }
        bcp.onDamageNum = new MainBattleChara.DamageNum(onDamageNum);
        bcp.onRecoveryNum = new MainBattleChara.DamageNum(onRecoveryNum);
        bcp.onAttackSE = new MainBattleChara.onAttackSE_Event(onAttackSE);
        bcp.onUnderAttackSE = new MainBattleChara.onUnderAttackSE_Event(onUnderAttackSE);
        bcp.onSkillSE = new MainBattleChara.onSkillSE_Event(onSkillSE);
        bcp.onSkillCircle = new MainBattleChara.onSkillCircleEvent(onSkillCircle);

        bcp.onEnemyKillAdd = new MainUpdate.EnemyKillAddEvent(onEnemyKillAdd);

        bcp.onAchievementCheck = new MainUpdate.AchievementCheck(onAchievementCheck);
        bcp.onOrbCreate = new MainUpdate.OrbCreate(onOrbCreate);
        bcp.onGetCost = new MainUpdate.onGetValueEvent(onGetCost);
        bcp.onGetOrb = new MainUpdate.onGetValueEvent(onGetOrb);
        bcp.onSkillCostGet = new MainUpdate.SkillCostGet(onSkillCostGet);
        bcp.onSummonGate = new MainBattleChara.onSummonGateEvent(onSummonGate);
        bcp.onPsychicsAttack = new MainUpdate.PsychicsAttack(onPsychicsAttack);
        bcp.onProjectileCancel = new MainUpdate.ProjectileCancelEvent(onProjectileCancel);
        bcp.onHariteAttack = new MainUpdate.HariteAttack(onHariteAttack);
        bcp.onStandByDirectionTargetPos = new MainBattleChara.StandByDirectionTargetPos(onStandByDirectionTargetPos);
        bcp.onTotalUnderDamage = new MainBattleChara.TotalUnderDamageEvent(onTotalUnderDamage);

        // These flags are snapshots taken when the character is added; later changes reach it only
        // through the MasterClient setter or the Set*Used methods.
        bcp.commando_log_manager = commando_log_manager;
        bcp.isMasterClient = MasterClient;
        bcp.MultiMode = multi_mode;

        bcp.CanSkillsUsed = can_skill;
	}
	
	/// <summary>
	/// Both checks run in the same call, so one frame can raise both onSelect and onTaped.
	/// </summary>
	public void TouchMain(){
        Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;
        if (touch.isPressed(0) && onSelect != null)
        {
            // Requires camera to be set; the cast to Vector2 drops the depth so the 2D collider
            // test works in the XY plane.
            Vector2 pos = (Vector2)camera.ScreenToWorldPoint(touch.getPosition(0));
            // Walks only direct children of this transform, in hierarchy order, and stops at the
            // first collider containing the point. Each child needs a 2D collider. A child without
            // TowerCharaPrefab is reported as null.
            foreach (Transform tra in transform)
            {
                if (tra.gameObject.collider2D.OverlapPoint(pos))
                {
                    onSelect(tra.gameObject.GetComponent<TowerCharaPrefab>());
                    break;
                }
            }
        }
        if (touch.isTaped(0) && onTaped != null)
        {
            Vector2 pos = (Vector2)camera.ScreenToWorldPoint(touch.getPosition(0));
            foreach (Transform tra in transform)
            {
                if (tra.gameObject.collider2D.OverlapPoint(pos))
                {
                    onTaped(tra.gameObject.GetComponent<TowerCharaPrefab>());
                    break;
                }
            }
        }
    }
	
	public void BaseMain(){}
	
	/// <summary>
	/// This loop and the other doUpdate loops have no null check, so the list must hold no null
	/// entries when they run.
	/// </summary>
	public void doUpdateAnimation(){
		foreach(var B in baseCharaPrefab){
			B.doUpdateAnimation();
		}
	}
	
	public void doUpdateMove(){
		foreach(var B in baseCharaPrefab){
			B.doUpdateMove();
		}
	}
	
	public void doUpdateCondition(){
		foreach(var B in baseCharaPrefab){
			B.doUpdateCondition();
		}
	}
	
	public void doUpdateReference(){
		foreach(var B in baseCharaPrefab){
			B.doUpdateReference();
		}
	}
	
	public void doUpdateDefenceMap(){
		foreach(var B in baseCharaPrefab){
			B.doUpdateDefenceMap();
		}
	}

    public void doCleanup() {

		// ToList takes a snapshot because removing from baseCharaPrefab while enumerating the lazy
		// Where query would throw InvalidOperationException.
		var delList = baseCharaPrefab.Where(obj => obj.isErase).ToList();

		foreach(var obj in delList) {
			baseCharaPrefab.Remove(obj);
			// CharaDelete invokes onDelete without a null check, so onDelete must be set for
			// cleanup to work.
			CharaDelete(obj);

		}
   }


	/// <summary>
	/// 経過時間により消すオブジェクトを調べて削除するメソッド
	/// </summary>
	public void ChkCharaVanish(){
		// Walks backwards so that RemoveAt does not shift the entries not yet visited. With three
		// entries, removing index 2 leaves indices 0 and 1 where the loop expects them.
		for(int T=baseCharaPrefab.Count-1;T>-1;T--){
			if(baseCharaPrefab[T].getBaseData().vanishChk){
				// When onDelete is unset, the entry is only dropped from the list and its prefab
				// never receives Delete.
				if(onDelete != null){
					CharaDelete(baseCharaPrefab[T] );
				}
				baseCharaPrefab.RemoveAt(T);
			}
		}
	}

	/// <summary>
	/// 味方が指定状態かどうかを調べる
	/// </summary>
	/// <returns>true. 全員指定状態</returns>
    /// <param name="cond">指定状態</param>
	public bool isCharasCond(BaseCharaPrefab.ECond cond){
		// Null entries are ignored, so an empty or all-null list returns true.
		foreach(var B in baseCharaPrefab){
			if(B == null){
				continue;
			}
			if(B.Cond != cond){
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// 味方の状態を指定する
	/// </summary>
	/// <param name="cond">指定状態</param>
	public void setCharasCond(BaseCharaPrefab.ECond cond){
		foreach(var B in baseCharaPrefab){
			if(B == null){
				continue;
			}
			B.Cond = cond;
		}
	}

	/// <summary>
	/// カットイン進行開始通知
	/// </summary>
	public void CutinStartFuntion(){
		foreach(var B in baseCharaPrefab){
			if(B == null){
				continue;
			}
			B.CutinStart();
		}
	}

	/// <summary>
	/// カットイン進行終了通知
	/// </summary>
	public void CutinEndFuntion(){
		foreach(var B in baseCharaPrefab){
			if(B == null){
				continue;
			}
			B.CutinEnd();
		}
	}

	/// <summary>
	/// スキル発動効果更新通知
	/// </summary>
	public void GameRefreshFuntion(){
		foreach(var B in baseCharaPrefab){
			if(B == null){
				continue;
			}
			B.GameRefresh();
		}
	}

	/// <summary>
	/// キャラクターを消すメソッド。
	/// </summary>
	public void CharaDelete(BaseCharaPrefab ecp) {
		// Listeners are notified before the prefab deletes itself, so they still see the character
		// intact.
		onDelete(ecp);
		PrefabDelete(ecp);
	}
	
	/// <summary>
	/// キャラクタープレハブ(ObjectAndEffect)へ削除を通知する。
	/// </summary>
	/// <param name="bcp">キャラクターPrefab</param>
	protected void PrefabDelete(BaseCharaPrefab bcp){
		bcp.Delete();
	}
	
	/// <summary>
	/// 味方のスキルを発動可能範囲をUIで表示する処理
	/// </summary>
	/// <param name="flag">フラグ：true 表示、false 非表示.</param>
	public void SkillCircleShow(bool flag){
		// No null check here, unlike SetAttackUsed and SetSkillUsed.
		foreach(BaseCharaPrefab bcp in baseCharaPrefab){
			bcp.SkillCircleActive = flag;
		}
	}

	/// <summary>
	/// 味方ベースのリストを渡す。
	/// </summary>
	/// <returns>味方ベースのリスト.</returns>
	public List<BaseCharaData> isBaseCharaDataList(){

		// Builds a new list with one entry per character, in list order; a null entry would throw
		// here.
		var ret = new List<BaseCharaData>();
		
		foreach(var B in baseCharaPrefab){

			ret.Add(B.getBaseData());

		}

		return ret;
    }

    /// <summary>
    /// 攻撃使用許可。
    /// </summary>
    public void SetAttackUsed(bool flag)
    {
        foreach (BaseCharaPrefab bcp in baseCharaPrefab)
        {
            if (bcp == null)
            {
                continue;
            }
            bcp.CanAttackUsed = flag;
        }
    }
    /// <summary>
    /// スキル使用許可。
    /// </summary>
    public void SetSkillUsed(bool flag)
    {
        // Updates existing characters only; the can_skill value used for new characters stays as
        // it was.
        foreach (BaseCharaPrefab bcp in baseCharaPrefab)
        {
            if (bcp == null)
            {
                continue;
            }
            bcp.CanSkillsUsed = flag;
        }
    }


	/// <summary>
	/// Counts non-null characters that are not dead. This uses a different test from
	/// FieldActiveCharaCount, which filters on isErase and isEnemyPosFix instead.
	/// </summary>
	public int CharaExistenceCount(){
		int count = 0;
		foreach(BaseCharaPrefab bcp in baseCharaPrefab){
			if (bcp == null){
				continue;
			}
			if(bcp.isDead){
				continue;
			}
			count++;
		}
		return count;
	}
}
