/*
 * Runs the character side of a battle. It holds the tower-side and enemy-side character
 * controllers along with the projectile, installation item and summon controllers, and Init links
 * them by giving their hooks this component's search, effect, sound and relay methods. Owner-set
 * delegates such as onDropEvent or onCreateEnemy are bound into the controllers during Init, so
 * they must be in place first. Each frame doUpdate steps every controller through animation,
 * movement, condition, reference and cleanup phases in a fixed order. Target queries choose the
 * tower or enemy list, filter it with a can...Target predicate, may order it with the cmp_
 * comparers, and return null rather than an empty list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using pot;

using calrivio.math;
using env = pot.Env;

/// <summary>
/// Beyond its controller references, the component keeps two damage totals, the master-client flag
/// and the sound and crystal references that Init stores. Per-character state lives in the
/// controllers.
/// </summary>
public class MainBattleChara : MonoBehaviour {

    public delegate void Event(BaseCharaPrefab bcp);
    public delegate void DropEvent(BaseCharaPrefab bcp);
    public delegate GameObject CutinEvent(BaseCharaPrefab bcp, GameObject obj);
    public delegate void TowerEvent(TowerCharaPrefab tcp);
    public delegate void onDelete(BaseCharaPrefab bcp);
    /// <summary>
    /// Has the same signature as SummonGateAdd, which Init hands to both character controllers as
    /// onSummonGate.
    /// </summary>
    public delegate BattleSummonObject onSummonGateEvent(Vector3 pos, string tag, BaseCharaPrefab generation, bool generation_erase, CharaSprite chara_sprite);

    /// <summary>
    /// Read at call time by controlTowerChara_onDelete and controlEnemyChara_onDelete, which call
    /// Invoke directly. They must be assigned before any character is deleted, but they may be
    /// changed after Init.
    /// </summary>
    public Event onTowerCharaDelete;
    public Event onEnemyCharaDelete;
    public DropEvent onDropEvent;
    /// <summary>
    /// Init binds the controllers' cut-in hook to this delegate's Invoke, so the GameObject the
    /// owner returns goes straight back to the calling controller.
    /// </summary>
    public CutinEvent onSkill_CharaCutin;
    /// <summary>
    /// These are read at call time by the select and tap relays, so they may be set after Init.
    /// They must be non-null when a tower is selected or tapped.
    /// </summary>
    public TowerEvent onTowerSelect;
    public TowerEvent onTowerTaped;
    /// <summary>
    /// Init binds each of these MainUpdate delegates into both character controllers through
    /// Invoke, so they must be assigned before Init.
    /// </summary>
    public MainUpdate.AchievementCheck onAchievementCheck;
    public MainUpdate.EnemyKillAddEvent onEnemyKillAdd;
    public MainUpdate.OrbCreate onOrbCreate;
    public MainUpdate.onGetValueEvent onGetCost;
    public MainUpdate.onGetValueEvent onGetOrb;
    public MainUpdate.SkillCostGet onSkillCostGet;
    public MainUpdate.CreateEenemy onCreateEnemy;
    public MainUpdate.PsychicsAttack onPsychicsAttack;
    public MainUpdate.ProjectileCancelEvent onTeleportMove;
    public MainUpdate.HariteAttack onHariteAttack;

    /// <summary>
    /// All five controllers must be assigned before Init, because Init calls into every one of
    /// them.
    /// </summary>
    public ControlTowerChara controlTowerChara;
    public ControlEnemyChara controlEnemyChara;
    public ControlProjectile controlProjectile;
    [SerializeField]
    ControlInstallationItem controlInstallationItem;
    [SerializeField]
    ControlSummon controlSummon;

    public GameObject skillCirclePrefab;
    [SerializeField]
    GameObject skillMarkPrefab;
    
    /// <summary>
    /// Used as the parent for effects that BattleEffectCreate creates with cameraParent set.
    /// </summary>
    [SerializeField]
    MapCamera mapCamera;
    /// <summary>
    /// Both fields are filled by Init. The sound handlers return early while control_sound is still
    /// null.
    /// </summary>
    ControlSoulCrystal controlSoulCrystal;
    ControlSound control_sound;
    
    public GameObject damagePrefab;

    /// <summary>
    /// Running sums fed by Tower_onTotalUnderDamage and Enemy_onTotalUnderDamage, which Init
    /// installs as the controllers' onTotalUnderDamage hooks. Neither GameRefresh nor GameOverReset
    /// clears them.
    /// </summary>
    int tower_total_under_damage;
    int enemy_total_under_damage;

    public void Tower_onTotalUnderDamage(int damage) {
        this.tower_total_under_damage += damage;
    }
    public void Enemy_onTotalUnderDamage(int damage) {
        this.enemy_total_under_damage += damage;
    }

    public void InstallationItemAdd(long id, MapRect mapRect, pot.MstItemData item_data) {
        // The item is placed at the centre of the cell's rect, and the MapRect itself is passed
        // along so the item controller also gets the cell.
        this.controlInstallationItem.ItemAdd(id, mapRect.rect.center, item_data, mapRect);
    }

    public BattleSummonObject SummonGateAdd(Vector3 pos, string tag, BaseCharaPrefab generation , bool generation_erase, CharaSprite chara_sprite)
    {
        // Forwards to controlSummon and returns whatever SummonAdd returns. Both character
        // controllers reach it as onSummonGate.
        return this.controlSummon.SummonAdd(pos, tag, generation, generation_erase, chara_sprite);
    }
    
    public bool isSummonEnd
    {
        // GameClearCheck reads this to decide whether leftover summons still need deleting.
        get { return this.controlSummon.isSummonEnd; }
    }

    public int TowerTotalUnderDamage
    {
        get { return this.tower_total_under_damage;  }
    }
    public int EnemyTotalUnderDamage
    {
        get { return this.enemy_total_under_damage; }
    }

    /// <summary>
    /// Init passes masterClient straight to the controllers without setting this field. The getter
    /// therefore reflects only values assigned through this property.
    /// </summary>
    bool master_client;
    public bool MasterClient
    {
        set
        {
            // Setting the property also pushes the value to both character controllers, so they
            // keep the same flag as this component.
            this.master_client = value;
            this.controlTowerChara.MasterClient = this.master_client;
            this.controlEnemyChara.MasterClient = this.master_client;
        }

        get
        {
            return this.master_client;
        }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init(MapDataStructure mds, WaveManager wm, ControlSoulCrystal sCrystal, Calrivio.ResMap res_map, ControlSound ctlSound, CommandoLogManager commando_log_manager, bool masterClient, bool multi_mode)
    {
        // Passes bar = true. The bar value is forwarded unchanged to both character controllers'
        // Init.
        Init(mds, wm, sCrystal, res_map, ctlSound, commando_log_manager, masterClient, multi_mode, true);
    }
   
    public void Init(MapDataStructure mds, WaveManager wm, ControlSoulCrystal sCrystal, Calrivio.ResMap res_map, ControlSound ctlSound, CommandoLogManager commando_log_manager, bool masterClient, bool multi_mode, bool bar)
    {
        // Steps run in this order. The projectile controller is initialised first. The character
        // controllers run their own Init before their hooks are assigned. The item and summon
        // controllers receive their hooks first and are initialised afterwards.
        this.controlSoulCrystal = sCrystal;
        this.control_sound = ctlSound;

        this.controlProjectile.Init();
        // Projectiles create effects and play hit sounds through the same handlers that the
        // characters use.
        this.controlProjectile.onEffect = BattleEffectCreate;
        this.controlProjectile.onAttackSE = onUnderAttackSE;

        // Both sides get the same map, wave manager, crystal and resource map and almost the same
        // hooks. They differ in the delete relay, the skill-attack search and the damage-total
        // sink; towers also get select and tap relays, and enemies get the drop event.
        this.controlTowerChara.Init(mds, wm, sCrystal, res_map, bar);
        this.controlTowerChara.onDelete = this.controlTowerChara_onDelete;
        this.controlTowerChara.onProjectileAdd = this.controlProjectile_onProjectileAdd;
        this.controlTowerChara.onBlockSearch = this.onBlockSearch;
        this.controlTowerChara.onAttackSearch = this.onAttackSearch;
        this.controlTowerChara.onSkillSearch = this.onSkillSearch;
        this.controlTowerChara.onSkillAttackSearch = this.controlTowerChara_onSkillAttack;
        this.controlTowerChara.onContactSearch = this.onContactSearch;
        this.controlTowerChara.onRangeAttackSearch = this.onRangeAttackSearch;
        this.controlTowerChara.onNinjaAttackSearch = this.onNinjaAttackSearch;
        this.controlTowerChara.onRaptoresSearch = this.onRaptoresSearch;
        this.controlTowerChara.onSelect = this.controlTowerChara_onSelect;
        this.controlTowerChara.onTaped = this.controlTowerChara_onTaped;
        this.controlTowerChara.onBattleEffectCreator = this.BattleEffectCreate;
        this.controlTowerChara.onDamageNum = this.onDamageNum;
        this.controlTowerChara.onRecoveryNum = this.onRecoveryNum;
        // Each .Invoke form stores the delegate object that is current at this moment. Reassigning
        // the owner's field after Init leaves the controller pointing at the earlier object.
        this.controlTowerChara.onSkill_CharaCutin = this.onSkill_CharaCutin.Invoke;
        this.controlTowerChara.onAttackSE = this.onVoiceSE;
        this.controlTowerChara.onUnderAttackSE = this.onUnderAttackSE;
        this.controlTowerChara.onSkillSE = this.onSkillSE;
        this.controlTowerChara.onSkillCircle = this.onSkillCircle;
        this.controlTowerChara.onAchievementCheck = this.onAchievementCheck.Invoke;
        this.controlTowerChara.onEnemyKillAdd = this.onEnemyKillAdd.Invoke;
        this.controlTowerChara.onOrbCreate = this.onOrbCreate.Invoke;
        this.controlTowerChara.onGetCost = this.onGetCost.Invoke;
        this.controlTowerChara.onGetOrb = this.onGetOrb.Invoke;
        this.controlTowerChara.onSkillCostGet = this.onSkillCostGet.Invoke;
        // Bound as a method of this component rather than through a stored delegate, so summons
        // from either side go through this component's controlSummon.
        this.controlTowerChara.onSummonGate = SummonGateAdd;
        this.controlTowerChara.onPsychicsAttack = this.onPsychicsAttack.Invoke;
        this.controlTowerChara.onProjectileCancel = this.onTeleportMove.Invoke;
        this.controlTowerChara.onHariteAttack = this.onHariteAttack.Invoke;
        // Both sides share one nearest-opponent lookup. It decides which list to search from the
        // caller's isEnemy flag.
        this.controlTowerChara.onStandByDirectionTargetPos = onStandByDirectionTargetPos;
        // Each side feeds its own accumulator, so TowerTotalUnderDamage and EnemyTotalUnderDamage
        // stay separate.
        this.controlTowerChara.onTotalUnderDamage = Tower_onTotalUnderDamage;
        this.controlTowerChara.commando_log_manager = commando_log_manager;
        this.controlTowerChara.MasterClient = masterClient;
        this.controlTowerChara.multi_mode = multi_mode;

        this.controlEnemyChara.Init(mds, wm, sCrystal, res_map, bar);
        this.controlEnemyChara.onDelete = this.controlEnemyChara_onDelete;
        // This hook is combined with += instead of being assigned. Handlers already on the enemy
        // controller's onDropEvent remain, and each Init call adds one more.
        this.controlEnemyChara.onDropEvent += this.onDropEvent.Invoke;
        this.controlEnemyChara.onProjectileAdd = this.controlProjectile_onProjectileAdd;
        this.controlEnemyChara.onBlockSearch = this.onBlockSearch;
        this.controlEnemyChara.onAttackSearch = this.onAttackSearch;
        this.controlEnemyChara.onSkillSearch = this.onSkillSearch;
        this.controlEnemyChara.onContactSearch = this.onContactSearch;
        this.controlEnemyChara.onRangeAttackSearch = this.onRangeAttackSearch;
        this.controlEnemyChara.onNinjaAttackSearch = this.onNinjaAttackSearch;
        this.controlEnemyChara.onRaptoresSearch = this.onRaptoresSearch;
        // Enemies get controlEnemyChara_onSkillAttack, which hands back the tower list itself.
        // Towers get a filtered copy of the enemy list.
        this.controlEnemyChara.onSkillAttackSearch = this.controlEnemyChara_onSkillAttack;
        this.controlEnemyChara.onBattleEffectCreator = this.BattleEffectCreate;
        this.controlEnemyChara.onDamageNum = this.onDamageNum;
        this.controlEnemyChara.onRecoveryNum = this.onRecoveryNum;
        this.controlEnemyChara.onSkill_CharaCutin = this.onSkill_CharaCutin.Invoke;
        this.controlEnemyChara.onAttackSE = this.onVoiceSE;
        this.controlEnemyChara.onUnderAttackSE = this.onUnderAttackSE;
        this.controlEnemyChara.onSkillSE = this.onSkillSE;
        this.controlEnemyChara.onSkillCircle = this.onSkillCircle;
        this.controlEnemyChara.onAchievementCheck = this.onAchievementCheck.Invoke;
        this.controlEnemyChara.onEnemyKillAdd = this.onEnemyKillAdd.Invoke;
        this.controlEnemyChara.onOrbCreate = this.onOrbCreate.Invoke;
        this.controlEnemyChara.onGetCost = this.onGetCost.Invoke;
        this.controlEnemyChara.onGetOrb = this.onGetOrb.Invoke;
        this.controlEnemyChara.onSkillCostGet = this.onSkillCostGet.Invoke;
        this.controlEnemyChara.onSummonGate = SummonGateAdd;
        this.controlEnemyChara.onPsychicsAttack = this.onPsychicsAttack.Invoke;
        this.controlEnemyChara.onProjectileCancel = this.onTeleportMove.Invoke;
        this.controlEnemyChara.onHariteAttack = this.onHariteAttack.Invoke;
        this.controlEnemyChara.onStandByDirectionTargetPos = onStandByDirectionTargetPos;
        this.controlEnemyChara.onTotalUnderDamage = Enemy_onTotalUnderDamage;
        this.controlEnemyChara.commando_log_manager = commando_log_manager;
        this.controlEnemyChara.MasterClient = masterClient;
        this.controlEnemyChara.multi_mode = multi_mode;

        // Projectiles share the contact and range searches with the characters, so piercing and
        // explosion hits use the same predicates.
        this.controlProjectile.onContactSearch = this.onContactSearch;
        this.controlProjectile.onRangeAttackSearch = this.onRangeAttackSearch;

        // onItemSearch looks only at enemy characters. The hook is set before the item
        // controller's Init runs.
        this.controlInstallationItem.onItemSearchEvent = this.onItemSearch;
        this.controlInstallationItem.onBattleEffectCreator = this.BattleEffectCreate;
        this.controlInstallationItem.Init();

        // Enemies created by summons go through the owner's onCreateEnemy, which is bound here
        // before controlSummon.Init.
        this.controlSummon.onCreateEnemey = onCreateEnemy.Invoke;
        this.controlSummon.Init(res_map);
    }

    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {
    }

    /// <summary>
    /// Runs one battle step in phases. Within a phase the tower controller goes before the enemy
    /// controller, and every controller finishes one phase before any controller starts the next.
    /// </summary>
    public void doUpdate()
    {
        // Only the character controllers take part in animation and movement. Projectiles, items
        // and summons join from the condition phase onward.
        this.controlTowerChara.doUpdateAnimation();
        this.controlEnemyChara.doUpdateAnimation();

        this.controlTowerChara.doUpdateMove();
        this.controlEnemyChara.doUpdateMove();

        this.controlTowerChara.doUpdateCondition();
        this.controlEnemyChara.doUpdateCondition();
        this.controlProjectile.doUpdateCondition();
        this.controlInstallationItem.doUpdateCondition();
        this.controlSummon.doUpdateCondition();

        // The reference phase runs for all five controllers before any cleanup, so no controller
        // removes objects while another is still updating its references in this step.
        this.controlTowerChara.doUpdateReference();
        this.controlEnemyChara.doUpdateReference();
        this.controlProjectile.doUpdateReference();
        this.controlInstallationItem.doUpdateReference();
        this.controlSummon.doUpdateReference();
       
        this.controlTowerChara.doCleanup();
        this.controlEnemyChara.doCleanup();
        this.controlProjectile.doCleanup();
        this.controlInstallationItem.doCleanup();
        this.controlSummon.doCleanup();

    }

    /// <summary>
    /// Partial step that advances tower animation and condition only. It does no movement,
    /// projectiles, items, summons or cleanup.
    /// </summary>
    public void doUpdateToewr()
    {
        this.controlTowerChara.doUpdateAnimation();
        this.controlTowerChara.doUpdateCondition();
    }

    public void doUpdateEnemy()
    {
        // Enemy-only step that calls doUpdateDefenceMap and nothing else.
        this.controlEnemyChara.doUpdateDefenceMap();
    }

    /// <summary>
    /// スキル使用判定切り替え
    /// </summary>
    /// <param name="flag"></param>
    /// 
    public void SetCreateCanSkillUsed(bool flag)
    {
        // Applies the same skill permission to both sides through the CanSkill property.
        // SetTowerSkillUsed, by contrast, affects towers only and goes through SetSkillUsed.
        this.controlTowerChara.CanSkill = flag;
        this.controlEnemyChara.CanSkill = flag;
    }
    /// <summary>
    /// 攻撃使用判定切り替え
    /// </summary>
    /// <param name="flag"></param>
    public void SetMapCharaCanAttackUsed(bool flag)
    {
        // Attack permission is switched together on both sides through each controller's
        // SetAttackUsed.
        this.controlTowerChara.SetAttackUsed(flag);
        this.controlEnemyChara.SetAttackUsed(flag);

    }
    /// <summary>
    /// タワーのスキル使用判定切り替え
    /// </summary>
    /// <param name="flag"></param>
    public void SetTowerSkillUsed(bool flag)
    {
        this.controlTowerChara.SetSkillUsed(flag);
    }

    /// <summary>
    /// チュートリアル用スキル使用可能フラグ
    /// </summary>
    public void TutorialSkill()
    {
        // Uses whatever the tower controller returns for index 0. The setter runs on that result,
        // so a character must exist there.
        BaseCharaPrefab tmp = controlTowerChara.getBaseCharaPrefab(0);
        tmp.CanSkillsUsed = true;
    }
    /// <summary>
    /// チュートリアル用スキル使用可能判定取得
    /// </summary>
    public bool TutorialSkillCheck()
    {
        // Reads canCondSkil from the same index-0 tower that TutorialSkill enables.
        return controlTowerChara.getBaseCharaPrefab(0).canCondSkil;
    }

    /// <summary>
    /// チュートリアル用レオナールマークチェック
    /// </summary>
    public BaseCharaPrefab Tutorial1SkillChara()
    {
        // Returns whatever sits at fixed index 1 of the tower controller.
        return controlTowerChara.getBaseCharaPrefab(1);
    }
    /// <summary>
    /// チュートリアル用移動対象キャラ取得
    /// </summary>
    public BaseCharaPrefab TutorialMoveChara(int i)
    {
        // Passes i through unchecked to getBaseCharaPrefab.
        return controlTowerChara.getBaseCharaPrefab(i);
    }
    /// <summary>
    /// スキル範囲の表示非表示を切り替える
    /// </summary>
    public void SkillCircleShow(bool flag)
    {
        controlTowerChara.SkillCircleShow(flag);
    }
    /// <summary>
    /// ゲームの情報を初期化します
    /// </summary>
    public void GameRefresh()
    {
        // Skill circles are hidden and summons removed before the two character controllers
        // refresh. Projectiles and items are not touched here.
        SkillCircleShow(false);
        controlSummon.AllDelete();
        this.controlTowerChara.GameRefreshFuntion();
        this.controlEnemyChara.GameRefreshFuntion();
    }
    /// <summary>
    /// ポーズ時処理
    /// </summary>
    public void PauseStartFuntion()
    {
        // Pausing reuses the cut-in freeze for both sides, and PauseEndFuntion ends it with
        // CutinEndFuntion.
        CutinStartFuntion();
    }
    /// <summary>
    /// ポーズ終了時処理
    /// </summary>
    public void PauseEndFuntion()
    {
        CutinEndFuntion();
    }
    /// <summary>
    /// カットイン開始
    /// </summary>
    public void CutinStartFuntion()
    {
        this.controlTowerChara.CutinStartFuntion();
        this.controlEnemyChara.CutinStartFuntion();
    }
    /// <summary>
    /// カットイン終了
    /// </summary>
    public void CutinEndFuntion()
    {
        this.controlTowerChara.CutinEndFuntion();
        this.controlEnemyChara.CutinEndFuntion();
    }
    /// <summary>
    /// ゲームクリア確認
    /// </summary>
    public bool GameClearCheck()
    {
        // While any enemy is still active, the method returns false and changes nothing. Clearing
        // of leftovers starts only once the enemy count reaches zero.
        if (FieldEnemySurplus() > 0)
        {
            return false;
        }
        // Once the field is empty, unfinished summons are deleted. Towers are set back to stand
        // when isCharasCond does not report that condition, and remaining projectiles are removed
        // before true is returned.
        if (!isSummonEnd)
        {
            controlSummon.AllDelete();
        }
        if (!this.controlTowerChara.isCharasCond(BaseCharaPrefab.ECond.stand))
        {
            this.controlTowerChara.setCharasCond(BaseCharaPrefab.ECond.stand);
        }

        if (this.controlProjectile.projectilePrefab.Count > 0)
        {
            this.controlProjectile.AllProjectileDelete();
        }

        return true;
    }
    /// <summary>
    /// ゲームオーバーリセット
    /// </summary>
    public void GameOverReset()
    {
        // Resets the tower, enemy and projectile controllers. Installation items and summons are
        // left as they are.
        this.controlTowerChara.GameOverReset();
        this.controlEnemyChara.GameOverReset();
        this.controlProjectile.GameOverReset();
    }
    /// <summary>
    /// エネミーの残敵数を返却
    /// </summary>
    /// <returns></returns>
    public int FieldEnemySurplus()
    {
        // GameClearCheck compares this count with zero. It is whatever the enemy controller
        // reports as active on the field.
        return this.controlEnemyChara.FieldActiveCharaCount;
    }

    /// <summary>
    /// 残りタワーキャラ数を返却。
    /// </summary>
    /// <returns></returns>
    public int TowerExistenceCount() {
        // The tower controller computes the count. This component only relays it.
        return this.controlTowerChara.CharaExistenceCount();
    }

    /// <summary>
    /// タワーキャラクターのコマンドチェック
    /// </summary>
    /// <param name="commando"></param>
    public BaseCharaPrefab TowerCommandoCheck(CommandoLog commando)
    {
        // Returns the first tower whose parameter matches both the command's unit_number and its
        // player_number. Null slots, dead characters and characters without parameters are
        // skipped, and null means no match.
        foreach (BaseCharaPrefab tmp in this.controlTowerChara.baseCharaPrefab)
        {
            if (tmp == null || tmp.isDead)
                continue;

            if (tmp.getCharaParameter() == null)
                continue;

            if (tmp.getCharaParameter().unit_number == commando.unit_number &&
               tmp.getCharaParameter().player_number == commando.player_number)
            {
                return tmp;
            }
        }

        return null;
    }

    /// <summary>
    /// タワーキャラクターのキャラ駐屯地チェック
    /// </summary>
    /// <param name="mapRect"></param>
    public BaseCharaPrefab TowerMapRectCheck(MapRect mapRect)
    {
        // Returns the first living tower whose OccupyMap the given cell accepts through
        // SameMapPrefabCheck. Returns null when no living tower occupies it.
        foreach (BaseCharaPrefab tmp in this.controlTowerChara.baseCharaPrefab)
        {
            if (tmp == null || tmp.isDead)
                continue;

            if (tmp.OccupyMap == null)
                continue;

            if (mapRect.SameMapPrefabCheck(tmp.OccupyMap))
            {
                return tmp;
            }
        }

        return null;
    }

    Vector3 onStandByDirectionTargetPos(BaseCharaPrefab selfData)
    {
        Vector3 vec;
        vec = new Vector3();
        // A null caller gets Vector3.zero. An enemy searches among towers and a tower among
        // enemies, using local positions in both cases.
        if(selfData == null)
        {
            return Vector3.zero;
        }
        if(selfData.isEnemy)
        {
            vec = DollNear(this.controlTowerChara.baseCharaPrefab, selfData.gameObject.transform.localPosition);
        }
        else
        {
            vec = DollNear(this.controlEnemyChara.baseCharaPrefab, selfData.gameObject.transform.localPosition);
        }
        return vec;
    }

    public Vector3 DollNear(List<BaseCharaPrefab> SerData, Vector3 selfPos)
    {
        // With an empty list the result is one unit along x from selfPos. For example, selfPos
        // (2,3,0) gives (3,3,0).
        if(SerData.Count <= 0)
        {
            Vector3 vec = selfPos;
            vec.x += 1;
            return vec;
        }
        // Both distances start at 9999. If every entry is null or farther than that, DirecPos
        // stays Vector3.zero.
        float potDis = 9999;
        float tmpDis = potDis;
        Vector3 DirecPos = Vector3.zero;
        
        foreach (BaseCharaPrefab par in SerData)
        {

            if (par == null)
                continue;
            potDis = Vector3.Distance(par.gameObject.transform.localPosition,selfPos);
            // Only strictly farther entries are skipped, so a tie replaces the earlier entry. With
            // self at (0,0,0), A at (3,0,0) and B at (0,3,0), B's position is returned; a later C
            // at (1,0,0) would then win with distance 1.
            if (tmpDis < potDis)
                continue;
            tmpDis = potDis;
            DirecPos = par.gameObject.transform.localPosition;
            
        }
        return DirecPos;
    }

    /// <summary>
    /// プロジェクタイル生成
    /// </summary>
    public void controlProjectile_onProjectileAdd(GameObject target, BaseCharaPrefab selfData,Sprite sprite,int attack,MstAttackData attack_data, float ball_speed,int effect_id, Vector3 effectPos , ProjectilePrefab.ProjectileType type,MstSkillData skil)
    {
        // Relay with the same argument order as ControlProjectile.Add. Init gives it to both
        // character controllers as onProjectileAdd.
        this.controlProjectile.Add(target,selfData,sprite, attack,attack_data, ball_speed,effect_id,effectPos,type,skil);
    }

    /// <summary>
    /// タワーキャラセレクトイベント
    /// </summary>
    public void controlTowerChara_onSelect(TowerCharaPrefab tcp)
    {
        // Init binds this relay rather than onTowerSelect itself, so the owner's delegate is read
        // each time a tower is selected.
        this.onTowerSelect.Invoke(tcp);
    }

    /// <summary>
    /// タワーキャラタップイベント
    /// </summary>
    public void controlTowerChara_onTaped(TowerCharaPrefab tcp)
    {
        // Read at tap time in the same way, so onTowerTaped must be non-null by then.
        this.onTowerTaped.Invoke(tcp);
    }

    /// <summary>
    /// タワーキャラ削除イベント
    /// </summary>
    public void controlTowerChara_onDelete(BaseCharaPrefab tcp)
    {
        // Forwards the deleted tower unchanged to the owner's onTowerCharaDelete.
        onTowerCharaDelete.Invoke(tcp);
    }

    /// <summary>
    /// エネミーキャラ削除イベント
    /// </summary>
    public void controlEnemyChara_onDelete(BaseCharaPrefab ecp)
    {
        // Forwards the deleted enemy to onEnemyCharaDelete, which is looked up at call time.
        onEnemyCharaDelete.Invoke(ecp);
    }

    //===攻撃・スキル探索==============
    public delegate List<BaseCharaPrefab> BlockSearchEvent(BaseCharaPrefab selfData);

    public delegate List<BaseCharaPrefab> AttackSearchEvent(BaseCharaPrefab selfData);

    /// <summary>
    /// Range and contact searches take a shape and the attacking side's isEnemy flag instead of a
    /// character, and they search the opposite side.
    /// </summary>
    public delegate List<BaseCharaPrefab> RangeAttackSearch(MstAttackData attackData, Circle2D attackRect, bool isEnemy);

    public delegate List<BaseCharaPrefab> NinjaAttackSearchEvent(BaseCharaPrefab self);

    public delegate List<BaseCharaPrefab> SkillSearchEvent(BaseCharaPrefab self , MstSkillData skill);

    public delegate List<BaseCharaPrefab> ItemSearchEvent(InstallationItemPrefab selfData);

    public delegate Vector3 StandByDirectionTargetPos(BaseCharaPrefab seldData);

    /// <summary>
    /// pierceList holds characters that are removed from the candidates before the contact test. It
    /// may be null.
    /// </summary>
    public delegate List<BaseCharaPrefab> ContactSearchEvent(Rect self, bool isEnemy, List<BaseCharaPrefab> pierceList);

    public delegate void TotalUnderDamageEvent(int damage);

    public delegate BaseCharaPrefab RaptoresSearchEvent(BaseCharaPrefab self);

    /// <summary>
    /// Predicates consumed by the candidate helpers below. Each receives the searcher and one
    /// candidate and returns whether that candidate qualifies.
    /// </summary>
    public delegate bool canItemTargetSelect(InstallationItemPrefab self, BaseCharaPrefab trg);

    public delegate bool canTargetSelect(BaseCharaPrefab self, BaseCharaPrefab trg);
    public delegate bool canRangeAttackTargetSelect(MstAttackData self,Circle2D attackRect,BaseCharaPrefab trg);
    public delegate bool canSkillTargetSelect(BaseCharaPrefab self, BaseCharaPrefab trg, MstSkillData skill_target);
    public delegate bool canContactTargetSelect(Rect self, BaseCharaPrefab trg);

    /// <summary>
    /// ブロック設定したタワーキャラと接触するエネミーキャラを探す
    /// </summary>
    public List<BaseCharaPrefab> AttackTargetCanditates(BaseCharaPrefab self, List<BaseCharaPrefab> listBcd, canTargetSelect isTarget)
    {
        // Where followed by ToList builds a new list, so sorting or trimming the result leaves the
        // controller's own list untouched. The predicate is called once per entry, in list order.
        return listBcd.Where(obj => isTarget(self, obj)).ToList();
    }
    /// <summary>
    /// 攻撃範囲内にいるキャラを探す
    /// </summary>
    public List<BaseCharaPrefab> RangeAttackCanditates(MstAttackData self,Circle2D attack_rect, List<BaseCharaPrefab> listBcd, canRangeAttackTargetSelect isTarget)
    {
        // Same filtering as AttackTargetCanditates, but the predicate receives attack data and a
        // circle instead of an attacking character.
        return listBcd.Where(obj => isTarget(self,attack_rect,obj)).ToList();
    }
    /// <summary>
    /// 攻撃タイプにあったスキル中の味方キャラを探す
    /// </summary>
    public List<BaseCharaPrefab> SkillTargetCanditates(BaseCharaPrefab self, List<BaseCharaPrefab> listBcd, canSkillTargetSelect isTarget , MstSkillData skill)
    {
        return listBcd.Where(obj => isTarget(self, obj , skill)).ToList();
    }
    /// <summary>
    /// ワイヤートラップに引っ掛かる敵キャラを探す
    /// </summary>
    public List<BaseCharaPrefab> ContactTargetCanditates(Rect self, List<BaseCharaPrefab> listBcd, canContactTargetSelect isTarget)
    {
        return listBcd.Where(obj => isTarget(self, obj)).ToList();
    }

    /// <summary>
    /// ブロック判定を行う。エネミー時はブロック対象を探す
    /// </summary>
    public List<BaseCharaPrefab> onBlockSearch(BaseCharaPrefab bcp)
    {
        // Towers look for enemies to block, and enemies look for towers. An empty match becomes
        // null, so callers treat null as no target.
        List<BaseCharaPrefab> avairlableTarget;
        if (!bcp.isEnemy)
            avairlableTarget = this.AttackTargetCanditates(bcp, this.controlEnemyChara.baseCharaPrefab, canBlockTarget);
        else
            avairlableTarget = this.AttackTargetCanditates(bcp, this.controlTowerChara.baseCharaPrefab, canBlockTarget);

        if (avairlableTarget.Count == 0)
            return null;

        return avairlableTarget;
    }

    /// <summary>
    /// トラップ判定を行う。
    /// </summary>
    public List<BaseCharaPrefab> onItemSearch(InstallationItemPrefab self)
    {
        // Installation items test only enemy characters through canItemTarget. The result is null
        // when none qualify.
        List<BaseCharaPrefab> avairlableTarget = new List<BaseCharaPrefab>();

        avairlableTarget = this.controlEnemyChara.baseCharaPrefab.Where(obj => canItemTarget(self, obj)).ToList();
            
        if (avairlableTarget.Count == 0)
            return null;
            
        return avairlableTarget;
    }
    
    /// <summary>
    /// 攻撃検索判定
    /// </summary>
    public List<BaseCharaPrefab> onAttackSearch(BaseCharaPrefab self)
    {
        // availavelTargetNum is compared with AttackTriggerTargetNum at the end. Most branches set
        // it to the list size, while the jump branch counts only usable targets.
        List<BaseCharaPrefab> avairlableTarget = new List<BaseCharaPrefab>();
        int availavelTargetNum = 0;
        // searchEnemy points at the attacker's opposite side. The recovery and support branches
        // invert it to search the attacker's own side.
        bool searchEnemy = !self.isEnemy;
        if (self.AttackData.isAllAttack)
        {
            // All-target attacks return here, before the trigger-count check. The comparer returns
            // 0 for every pair, and List.Sort is not stable, so the order is not guaranteed to
            // follow the controller's list.
            return this.BaseAttackSearch(self, searchEnemy, canAllAttackTarget , (a, b) =>
            {
                int cmp = 0;
                return cmp;

            });
        }
        switch (self.AttackData.AttackMeans)
        {
            case AttackMeans.HpRecovery:
                {
                    // Sorts lowest Hp first, then nearest. Hp 30 against Hp 50 gives -20, so the
                    // Hp 30 character comes first. Equal Hp falls back to cmp_near.
                    avairlableTarget = this.BaseAttackSearch(self, !searchEnemy, canRecoveryTarget, (a, b) =>
                    {
                        int cmp = 0;
                        cmp = (a.getCharaParameter().Hp - b.getCharaParameter().Hp);
                        if (cmp == 0)
                            cmp = this.cmp_near(self, a, b);
                        return cmp;

                    });
                    if (avairlableTarget != null)
                        availavelTargetNum = avairlableTarget.Count;
                }
                break;
            case AttackMeans.Support:
                {
                    // Characters for which DollOverlaidHanging(self) is true sort first. With a
                    // true and b false, furiB - furiA is 0 - 1 = -1, so a comes first. Ties go to
                    // the nearer character.
                    avairlableTarget = this.BaseAttackSearch(self, !searchEnemy, canSupportTarget, (a, b) =>
                    {
                        int cmp = 0;
                        int furiA = (a.DollOverlaidHanging(self)) == true ? 1 : 0;
                        int furiB = (b.DollOverlaidHanging(self)) == true ? 1 : 0;
                        cmp = furiB - furiA;
                        if (cmp == 0)
                            cmp = this.cmp_near(self, a, b);
                        return cmp;

                    });
                    if (avairlableTarget != null)
                        availavelTargetNum = avairlableTarget.Count;
                }
                break;
            // Blast and GateSummon target the attacker itself. They return a one-element list
            // without consulting the trigger count.
            case AttackMeans.Blast:
            case AttackMeans.GateSummon:
                List<BaseCharaPrefab> selfList = new List<BaseCharaPrefab>();
                selfList.Add(self);
                return selfList;
            case AttackMeans.JumpAttack:
            case AttackMeans.WieldAttack:
                    // For tower attackers, place type decides first and cmp_goalNear breaks ties.
                    // For enemy attackers the place-type value is overwritten by cmp_near, so only
                    // distance counts. AttackID 30072 reverses the place-type order.
                    avairlableTarget = this.BaseAttackSearch(self, searchEnemy, canJumpTarget, (a, b) =>
                    {
                        int cmp = 0;
                        if (self.AttackData.AttackID == 30072)
                        {
                            cmp = this.cmp_placeType(a, b) * -1;
                        }
                        else
                        {
                            cmp = this.cmp_placeType(a, b);
                        }
                        if (!self.isEnemy)
                        {
                            if (cmp == 0)
                                cmp = this.cmp_goalNear(a, b);
                        }
                        else
                        {
                            cmp = this.cmp_near(self, a, b);
                        }
                        return cmp;

                    });
                if (avairlableTarget != null)
                {
                    // The whole sorted list is returned, but only non-null, living,
                    // isPossibleAction entries count toward the threshold. For example, three
                    // candidates with one dead give a count of 2.
                    foreach (BaseCharaPrefab bcp in avairlableTarget)
                    {
                        if (bcp == null || bcp.isDead || !bcp.isPossibleAction)
                            continue;

                        availavelTargetNum++;
                    }
                }
                break;
            default:
                // Uses the same ranking as the jump branch on canAttackTarget matches. Every match
                // counts toward the threshold.
                avairlableTarget = BaseAttackSearch(self, searchEnemy, canAttackTarget, (a, b) =>
                {
                    int cmp = 0;
                    if (self.AttackData.AttackID == 30072)
                    {
                        cmp = this.cmp_placeType(a, b) * -1;
                    }
                    else
                    {
                        cmp = this.cmp_placeType(a, b);
                    }
                    if (!self.isEnemy)
                    {
                        if (cmp == 0)
                            cmp = this.cmp_goalNear(a, b);
                    }
                    else
                    {
                        cmp = this.cmp_near(self,a, b);
                    }
                    
                    return cmp;
                });
                if(avairlableTarget != null)
                    availavelTargetNum = avairlableTarget.Count;
                break;
        }

        // Too few targets cancels the attack. With AttackTriggerTargetNum 3 and two candidates,
        // the result is null.
        if(avairlableTarget == null || availavelTargetNum < self.AttackData.AttackTriggerTargetNum)
            return null;

        return avairlableTarget;
    }

    int cmp_placeType(BaseCharaPrefab a, BaseCharaPrefab b)
    {
        // Sky targets sort before all others. With a sky and b ground, the result is 0 - 1 = -1,
        // so a comes first; two targets of the same kind compare equal.
        int valA = (a.placeType == pot.PlaceType.sky) ? 1 : 0;
        int valB = (b.placeType == pot.PlaceType.sky) ? 1 : 0;
        return valB - valA;
    }

    int cmp_goalNear(BaseCharaPrefab a, BaseCharaPrefab b)
    {
        int cmp = 0;
        // A larger DistanceGoal sorts first. With a at 2 and b at 5, gx = 3 and cmp = 1, so b
        // comes before a. The float difference is reduced to -1, 0 or 1 for use as a Comparison
        // result.
        float gx = b.DistanceGoal - a.DistanceGoal;
        if (gx < 0)
        {
            cmp = -1;
        }
        else if (gx > 0)
        {
            cmp = 1;
        }
        else
        {
            cmp = 0;
        }
        return cmp;
    }

    int cmp_near(BaseCharaPrefab self, BaseCharaPrefab a, BaseCharaPrefab b)
    {
        int cmp = 0;
        // Distances use Vector2, so the z of localPosition is dropped. The nearer of a and b sorts
        // first; for example, 2 against 4 gives x = -2 and cmp = -1.
        float x = Vector2.Distance(self.transform.localPosition, a.transform.localPosition) -
              Vector2.Distance(self.transform.localPosition, b.transform.localPosition);
        if (cmp == 0)
        {
            if (x < 0)
            {
                cmp = -1;
            }
            else if (x > 0)
            {
                cmp = 1;
            }
            else
            {
                cmp = 0;
            }
        }

        return cmp;
    }
    /// <summary>
    /// ターゲットの絞込から並び順ルールを変更して取得可能
    /// </summary>
    /// <param name="self">攻撃を行うオブジェクト</param>
    /// <param name="searchEnemy">検索対象のオーナーが敵か true = 敵 </param>
    /// <param name="targetSelectEvent">ターゲット選出のルール。</param>
    /// <param name="sortEvent">攻撃順のルール。</param>
    /// <returns></returns>
    List<BaseCharaPrefab> BaseAttackSearch(BaseCharaPrefab self, bool searchEnemy, canTargetSelect targetSelectEvent, System.Comparison<BaseCharaPrefab> sortEvent)
    {
        // Chooses the enemy or tower list from searchEnemy and filters it with the given
        // predicate. It returns null on no match, and otherwise sorts the new list in place with
        // sortEvent.
        List<BaseCharaPrefab> avairlableTarget = new List<BaseCharaPrefab>();
        if (searchEnemy)
        {
            avairlableTarget = this.AttackTargetCanditates(self, this.controlEnemyChara.baseCharaPrefab, targetSelectEvent);
        }
        else
        {
            avairlableTarget = this.AttackTargetCanditates(self, this.controlTowerChara.baseCharaPrefab, targetSelectEvent);
        }

        if (avairlableTarget.Count == 0)
            return null;

        avairlableTarget.Sort(sortEvent);
        return avairlableTarget;
    }

    /// <summary>
    /// プロジェクタイル用の攻撃範囲検索判定
    /// </summary>
    public List<BaseCharaPrefab> onRangeAttackSearch(MstAttackData self, Circle2D attack_range, bool isEnemy)
    {
        // The flag describes the projectile owner's side, so it is inverted: a tower's explosion
        // searches enemies.
        bool searchEnemy = !isEnemy;
        return this.ExplosionSearch(self, attack_range, searchEnemy);
    }
    /// <summary>
    /// プロジェクタイル用の攻撃範囲検索判定
    /// </summary>
    List<BaseCharaPrefab> ExplosionSearch(MstAttackData self, Circle2D attackRect, bool searchEnemy)
    {
        // Unlike BaseAttackSearch, this applies no ordering, so matches stay in the controller's
        // list order. No match gives null.
        List<BaseCharaPrefab> avairlableTarget = new List<BaseCharaPrefab>();
        if (searchEnemy)
        {
            avairlableTarget = this.RangeAttackCanditates(self, attackRect, this.controlEnemyChara.baseCharaPrefab, canExplosionTarget);
        }
        else
        {
            avairlableTarget = this.RangeAttackCanditates(self, attackRect, this.controlTowerChara.baseCharaPrefab, canExplosionTarget);
        }
        if (avairlableTarget.Count == 0)
            return null;
        return avairlableTarget;
    }


    /// <summary>
    /// 忍者衛生部隊の攻撃範囲検索判定
    /// </summary>
    public List<BaseCharaPrefab> onNinjaAttackSearch(BaseCharaPrefab self)
    {

        bool searchEnemy = !self.isEnemy;
        AttackMeans type = self.AttackData.AttackMeans;
        // The comparer returns 0 for every pair, so no ranking is applied. One randomly chosen
        // entry is then swapped into index 0.
        List<BaseCharaPrefab> avairlableTarget = this.BaseAttackSearch(self , searchEnemy , canNinjaTarget , (a, b) =>
        {
            int cmp = 0;
            return cmp;
        });
        if (avairlableTarget == null || avairlableTarget.Count <= 0)
        {
            return null;
        }
        // シャッフル開始
        int val = pot.Env.Random.Next(0, avairlableTarget.Count);
        // Only the first slot is randomised. With [A,B,C,D] and val 2 the list becomes [C,B,A,D],
        // and every other entry stays in place.
        BaseCharaPrefab temp_prefab =  avairlableTarget[val];
        avairlableTarget[val] = avairlableTarget[0];
        avairlableTarget[0] = temp_prefab;
        // シャッフル終了

        return avairlableTarget;
    }

    /// <summary>
    /// ラプトレスの攻撃範囲検索判定
    /// </summary>
    public BaseCharaPrefab onRaptoresSearch(BaseCharaPrefab self)
    {
        bool searchEnemy = !self.isEnemy;
        AttackMeans type = self.AttackData.AttackMeans;
        // Yields the single nearest character flagged isSearchRaptores on the opposite side.
        // canRaptoresTarget makes no range test, so the chosen target can be anywhere.
        List<BaseCharaPrefab> avairlableTarget = this.BaseAttackSearch(self, searchEnemy, canRaptoresTarget, (a, b) =>
        {
            int cmp = 0;
            cmp = this.cmp_near(self, a, b);
            return cmp;

        });

        if (avairlableTarget == null || avairlableTarget.Count <= 0)
        {
            return null;
        }

        return avairlableTarget[0];
    }


    /// <summary>
    /// スキル検索
    /// </summary>
    public List<BaseCharaPrefab> onSkillSearch(BaseCharaPrefab self, MstSkillData skill)
    {
        // A skill searches the caster's own side by default. advance_enemy and enemys switch the
        // search to the opposite side.
        bool searchEnemy = self.isEnemy;
        switch (skill.Target)
        {
            case SkillTarget.advance_enemy:
            case SkillTarget.enemys:
                searchEnemy = !searchEnemy;
                break;
        }

        List<BaseCharaPrefab> avairlableTarget = new List<BaseCharaPrefab>();
        if (searchEnemy)
        {
            avairlableTarget = this.SkillTargetCanditates(self, this.controlEnemyChara.baseCharaPrefab, canSkillTarget, skill);
        }
        else
        {
            avairlableTarget = this.SkillTargetCanditates(self, this.controlTowerChara.baseCharaPrefab, canSkillTarget, skill);
        }

        // Every target kind other than advance_enemy returns all matches without sorting. An empty
        // match gives null.
        if (avairlableTarget == null || avairlableTarget.Count == 0)
        {
            return null;
        }

        switch (skill.Target)
        {
            case SkillTarget.advance_enemy:
                {
                    // advance_enemy ranks like the default attack search without the AttackID
                    // reversal. It then keeps only the top entry, in a fresh list.
                    avairlableTarget.Sort((a, b) =>
                    {
                        int cmp = this.cmp_placeType(a, b);
                        if (!self.isEnemy)
                        {
                            if (cmp == 0)
                                cmp = this.cmp_goalNear(a, b);
                        }
                        else
                        {
                            cmp = this.cmp_near(self, a, b);
                        }
                        return cmp;

                    });
                    BaseCharaPrefab addTarget = avairlableTarget[0];
                    avairlableTarget.Clear();
                    avairlableTarget = new List<BaseCharaPrefab>();
                    avairlableTarget.Add(addTarget);
                }
                break;
        }

        return avairlableTarget;
    }
    /// <summary>
    /// 接触判定エリア内にいるキャラを探す
    /// </summary>
    public List<BaseCharaPrefab> onContactSearch(Rect self, bool isEnemy, List<BaseCharaPrefab> pierceList)
    {
        // Copies the opposite side's characters into a working list, so removing pierceList
        // entries leaves the controller's list intact. List.Remove drops the first occurrence of
        // each entry and ignores entries that are not present.
        List<BaseCharaPrefab> avairlableTargetList = new List<BaseCharaPrefab>();
        List<BaseCharaPrefab> targetList = new List<BaseCharaPrefab>();

        if (!isEnemy)
        {
            foreach (BaseCharaPrefab tmp in this.controlEnemyChara.baseCharaPrefab)
            {
                targetList.Add(tmp);
            }
            if (pierceList != null)
            {
                foreach (BaseCharaPrefab _PierceList in pierceList)
                {
                    targetList.Remove(_PierceList);
                }
            }
        }
        else
        {
            foreach (BaseCharaPrefab tmp2 in this.controlTowerChara.baseCharaPrefab)
            {
                targetList.Add(tmp2);
            }
            if (pierceList != null)
            {
                foreach (BaseCharaPrefab _PierceList2 in pierceList)
                {
                    targetList.Remove(_PierceList2);
                }
            }
        }

        // Null is returned when nothing overlaps the rect.
        avairlableTargetList = this.ContactTargetCanditates(self, targetList, canContactTarget);

        if (avairlableTargetList.Count == 0)
            return null;

        return avairlableTargetList;
    }

    /// <summary>
    /// お手伝い用キャラ全員の判定。
    /// </summary>
    public List<BaseCharaPrefab> controlTowerChara_onSkillAttack(BaseCharaPrefab bcd)
    {
        // Returns enemies that are neither dead nor being picked up, with no range check. A new
        // list is built on each call.
        return this.controlEnemyChara.baseCharaPrefab.Where(obj => canAllTarget(bcd, obj)).ToList();
    }

    /// <summary>
    /// お手伝い用キャラ全員の判定。
    /// </summary>
    public List<BaseCharaPrefab> controlEnemyChara_onSkillAttack(BaseCharaPrefab bcd)
    {
        // Returns the tower controller's list object itself, unfiltered, so any change the caller
        // makes to it changes the controller's list.
        return this.controlTowerChara.baseCharaPrefab;
    }


    /// <summary>
    /// 敵キャラをブロック設定したタワーキャラのみ攻撃可能で
    /// キャラのBlockTargetが敵キャラのコンテンツで分けられる
    /// </summary>
    bool canBlockTarget(BaseCharaPrefab self, BaseCharaPrefab trg)
    {
        // Targets that self.BlockTarget.ContentsBlock reports are rejected first. The rest must be
        // alive, not picked up, inside blockRange and on the ground.
        if(self.BlockTarget.ContentsBlock(trg))
            return false;

        //死亡していないキャラ、エネミーキャラはブロックに設定しているものだけ許可
        //つまり下記がブロック判定条件になる
        if (!trg.isDead && !trg.isPickup)//ブロック時のみ判定
        {
            // blockRange is tested against the target's scoutingBound. A sky target inside the
            // range still fails the final place-type test.
            if (self.blockRange.overlaped(trg.scoutingBound))
            {
                return (trg.placeType == PlaceType.ground);
            }
        }
        return false;
    }
    /// <summary>
    /// 攻撃用のブロック取得
    /// </summary>
    bool canAttackTarget(BaseCharaPrefab self, BaseCharaPrefab trg)
    {
        // During a skill, moveAttackRange is tested against the target's hitBound; otherwise
        // attackRange is tested against scoutingBound. Both paths require isSearchAttack and a
        // matching place type.
        if(self.Cond == BaseCharaPrefab.ECond.skil)
        {
            if (trg.isSearchAttack)//ブロック時のみ判定
            {
                if (self.moveAttackRange.overlaped(trg.hitBound))
                {
                    return PlaceTypeChk(self.AttackData.AttackTarget, trg.placeType);
                }
            }
        }
        else
        {
            if (trg.isSearchAttack)//ブロック時のみ判定
            {
                if (self.attackRange.overlaped(trg.scoutingBound))
                {
                    return PlaceTypeChk(self.AttackData.AttackTarget, trg.placeType);
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 麻痺解除用のブロック取得
    /// </summary>
    bool canSupportTarget(BaseCharaPrefab self, BaseCharaPrefab trg)
    {
        // A supporter cannot pick itself.
        if (self == trg)
            return false;

            if (self.Cond == BaseCharaPrefab.ECond.skil)
            {
                if (trg.isSearchSupport)
                {
                    if (self.moveAttackRange.overlaped(trg.hitBound))
                    {
                        return PlaceTypeChk(self.AttackData.AttackTarget, trg.placeType);
                    }
                }
            }
            else
            {
                // Outside a skill, a support target in range is accepted without the place-type
                // test that the skill branch applies.
                if (trg.isSearchSupport)
                {
                    if (self.attackRange.overlaped(trg.scoutingBound))
                    {
                        return true;
                    }
                }
            }

        return false;
    }

    /// <summary>
    /// 回復用のブロック取得
    /// </summary>
    bool canRecoveryTarget(BaseCharaPrefab self, BaseCharaPrefab trg)
    {
        // Uses the same range rules as canAttackTarget, gated on isSearchRecovery instead. The
        // healer is not excluded, so it can be its own target when it qualifies.
        if (self.Cond == BaseCharaPrefab.ECond.skil)
        {
            if (trg.isSearchRecovery)//ブロック時のみ判定
            {
                if (self.moveAttackRange.overlaped(trg.hitBound))
                {
                    return PlaceTypeChk(self.AttackData.AttackTarget, trg.placeType);
                }
            }
        }
        else
        { 
            if (trg.isSearchRecovery)//ブロック時のみ判定
            {
                if (self.attackRange.overlaped(trg.scoutingBound))
                {
                    return PlaceTypeChk(self.AttackData.AttackTarget, trg.placeType);
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 手裏剣用の検索
    /// </summary>
    /// <param name="self"></param>
    /// <param name="trg"></param>
    /// <returns></returns>
    bool canJumpTarget(BaseCharaPrefab self, BaseCharaPrefab trg)
    {
        // Unlike canAttackTarget, this uses attackRange and scoutingBound whatever the attacker's
        // condition.
        if (trg.isSearchJump)//ブロック時のみ判定
        {
            if (self.attackRange.overlaped(trg.scoutingBound))
            {
                return PlaceTypeChk(self.AttackData.AttackTarget, trg.placeType);
            }
        }
        return false;
    }

    /// <summary>
    /// 爆弾の検索
    /// </summary>
    /// <param name="self"></param>
    /// <param name="trg"></param>
    /// <returns></returns>
    bool canExplosionTarget(MstAttackData self ,Circle2D attackRect, BaseCharaPrefab trg)
    {
        // The circle comes from the caller rather than from a character, and the attack data's
        // AttackTarget alone decides the allowed place type.
        if (trg.isSearchExplosion)//弾道用なため弾道AABBと自身のAABBの検索を行う
        {
            if (attackRect.overlaped(trg.scoutingBound))
            {
                return PlaceTypeChk(self.AttackTarget, trg.placeType);
            }
        }
        return false;
    }

    /// <summary>
    /// 忍者救護班の攻撃範囲検索判定
    /// </summary>
    bool canNinjaTarget(BaseCharaPrefab self, BaseCharaPrefab trg)
    {
        // Both branches return trg.isSearchNinja, and no range test is made, so any flagged
        // character on the searched side qualifies.
        if (self.Cond == BaseCharaPrefab.ECond.skil)
        {
            if (trg.isSearchNinja)
            {
                return true;
            }
            return false;
        }
        else
        {
            if (trg.isSearchNinja)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// ラプトレスの攻撃範囲検索判定
    /// </summary>
    bool canRaptoresTarget(BaseCharaPrefab self, BaseCharaPrefab trg)
    {
        // A flag-only test. Distance matters only afterwards, through the nearest-first sort in
        // onRaptoresSearch.
        if (trg.isSearchRaptores)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 全ての敵の攻撃範囲検索判定
    /// </summary>
    bool canAllAttackTarget(BaseCharaPrefab self, BaseCharaPrefab trg)
    {
        // A flag-only test on trg.isAllAttack, with no range or place-type check.
        if (trg.isAllAttack)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// スキル範囲内で対象・属性・配置タイプが一致するキャラか判定
    /// </summary>
    bool canSkillTarget(BaseCharaPrefab self, BaseCharaPrefab trg , MstSkillData skill)
    {
        // Filters in order: alive and not picked up, inside skilRange by hitBound, then target
        // kind, attribute and place type. The first step that fails returns false.
        if (!trg.isDead && !trg.isPickup)//基本的にスキルはかかるようにする
        {
            
            if (self.skilRange.overlaped(trg.hitBound))
            {
                // ターゲット判定
                bool val = true;
                // self_one accepts only the caster, and friends excludes it. Other target kinds
                // pass this step.
                switch(skill.Target)
                {
                    case SkillTarget.self_one:
                        val = (self == trg);
                        break;
                    case SkillTarget.friends:
                        val = (self != trg);
                        break;
                }
                if(!val)
                {
                    return false;
                }
                // 属性判定
                switch(skill.AttributeTarget)
                {
                    // A named element must match the target's attribute. Self_One requires the
                    // target to share the caster's attribute. _none_ or any unlisted value passes.
                    case SkillAttributeTarget._none_:
                        val = true;
                        break;
                    case SkillAttributeTarget.Fire:
                        val = (trg.getCharaParameter().attribute == pot.CharaAttributeKind.Fire);
                        break;
                    case SkillAttributeTarget.Water:
                        val = (trg.getCharaParameter().attribute == pot.CharaAttributeKind.Water);
                        break;
                    case SkillAttributeTarget.Wood:
                        val = (trg.getCharaParameter().attribute == pot.CharaAttributeKind.Wood);
                        break;
                    case SkillAttributeTarget.Light:
                        val = (trg.getCharaParameter().attribute == pot.CharaAttributeKind.Light);
                        break;
                    case SkillAttributeTarget.Darkness:
                        val = (trg.getCharaParameter().attribute == pot.CharaAttributeKind.Darkness);
                        break;
                    case SkillAttributeTarget.Self_One:
                        val = (self.getCharaParameter().attribute == trg.getCharaParameter().attribute);
                        break;
                    default:
                        val = true;
                        break;
                }
                if(!val)
                {
                    return false;
                }
                // The skill's own TargetPlace is used here, not the caster's attack data.
                return PlaceTypeChk(skill.TargetPlace, trg.placeType);
            }

        }
        return false;
    }

    public bool canItemTarget(InstallationItemPrefab self, BaseCharaPrefab trg)
    {
        // Characters farther than 1.0 from the item by Vector2.Distance are rejected before any
        // other test. For example, a distance of 1.2 fails here.
        if(Vector2.Distance(self.location,trg.location) > 1.0f)
        {
            return false;
        }
        // A target must also be alive, not picked up, inside the battle area and of a place type
        // in the item's PlaceTarget.
        if (!trg.isDead && !trg.isPickup && trg.isBattleAreaExistence)
        {
            return PlaceTypeChk(self.PlaceTarget, trg.placeType);
        }
        return false;
    }

    /// <summary>
    /// ワイヤートラップ判定
    /// </summary>
    /// <param name="self"></param>
    /// <param name="trg"></param>
    /// <returns></returns>
    bool canContactTarget(Rect self , BaseCharaPrefab trg)
    {
        if (!trg.isDead && !trg.isPickup)
        {
            // Axis-aligned overlap with strict comparisons, so rectangles that only share an edge
            // do not count. With self.xMax 2 and boundLayout.xMin 2, the test 2 < 2 fails.
            if (self.xMin < trg.boundLayout.xMax)
            {
                if (self.yMin < trg.boundLayout.yMax)
                {
                    if (trg.boundLayout.xMin < self.xMax)
                    {
                        if (trg.boundLayout.yMin < self.yMax)
                        {
                            return true;
                        }

                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// プレイスタイプ一致チェック
    /// </summary>
    bool PlaceTypeChk(PlaceType self, PlaceType trg)
    {
        // PlaceType values are compared as bit flags, so any shared bit is a match. A value
        // combining several bits accepts a target with any one of them, and no shared bit returns
        // false.
        return ((self & trg) == 0)? false: true;
    }


    /// <summary>
    /// 死亡・ピックアップ中でないキャラか判定
    /// </summary>
    /// <param name="self"></param>
    /// <param name="trg"></param>
    /// <returns></returns>
    bool canAllTarget(BaseCharaPrefab self, BaseCharaPrefab trg)
    {
        // Applies no side, range or place-type test. It backs the tower side's skill-attack
        // search.
        if (!trg.isDead && !trg.isPickup)//基本的にスキルはかかるようにする
        {
            return true;
        }
        return false;
    }

    //===エフェクト=================
    
    public delegate GameObject BattleEffectCreator(GameObject underObj, int effect_id, CharaAttributeKind attribute, Vector3 pos , bool cameraParent = false);
    /// <summary>
    /// 各種エフェクトの生成を行う。　攻撃時はスキル属性からエフェクトを選出する。
    /// </summary>
    public GameObject BattleEffectCreate(GameObject underObj, int effect_id,pot.CharaAttributeKind attribute , Vector3 pos , bool cameraParent)
    {
        // With cameraParent, the effect is created at (0,0,5) under the map camera's transform,
        // and underObj and pos are ignored.
        if (cameraParent)
        {
            return EffectManager.createEffect(effect_id,(int)attribute, new Vector3(0.0f, 0.0f, 5.0f), Quaternion.identity,this.mapCamera.transform);
        }
        else
        {
            // Otherwise pos is shifted 10 toward negative z, and the effect is created under
            // underObj, which must then be non-null.
            pos.z = pos.z - 10;//　エフェクトが背後に隠れないように
        }


        GameObject effect = EffectManager.createEffect(effect_id,(int)attribute, pos, Quaternion.identity, underObj.transform);
        return effect;
    }

    //===ダメージ判定=================
    public delegate void DamageNum(BaseCharaPrefab bcp , damageNum.DamageNumberType type ,int val);
    public void onDamageNum(BaseCharaPrefab self , damageNum.DamageNumberType type , int val)
    {
    }
    public void onRecoveryNum(BaseCharaPrefab self , damageNum.DamageNumberType type , int val)
    {
        this.onDamageNum(self , type, val);
    }

    //=ＳＥ
    public delegate void onAttackSE_Event(BaseCharaPrefab bcp);
    public void onVoiceSE(BaseCharaPrefab self)
    {
    }

    public delegate void onUnderAttackSE_Event(string se_name);
    public void onUnderAttackSE(string se_name)
    {
        // Nothing plays before Init supplies control_sound, and a null name plays nothing either.
        if (this.control_sound == null)
            return;
        if (se_name == null)
            return;
        // An empty name falls back to the default "28". The name is logged before any ".wav" is
        // stripped, so the log shows the value as received.
        if (se_name == string.Empty)
            se_name = "28";
        
        Logger.battle.log(se_name);
        // Replace removes every ".wav" occurrence, so "hit.wav" becomes "hit" before the
        // RuntimeData.GetSE lookup.
        se_name = se_name.Replace(".wav",string.Empty);
        this.control_sound.SE_Sounds.SE_Play(RuntimeData.GetSE(se_name));

    }

    public delegate void onSkillSE_Event(BaseCharaPrefab bcp , CharaParameter cp);
    public void onSkillSE(BaseCharaPrefab self,CharaParameter cp)
    {
        if (this.control_sound == null)
            return;
        // The sound comes from the skill master data reached through the CharaParameter argument.
        this.control_sound.SE_Sounds.SE_Play(RuntimeData.GetSE(cp.mstUnit.SkillData.Se));
        Logger.battle.log(cp.mstUnit.SkillData.Se);

    }

    public delegate CircleObject onSkillCircleEvent(float rad);
    public CircleObject onSkillCircle(float rad)
    {
        // rad is passed through as the radius, using the shared skillCirclePrefab.
        return CircleObject.show(this.skillCirclePrefab, rad, true);
    }

    public delegate CommonDialog onSkillMarkEvent();
    public CommonDialog onSkillMark()
    {
        // Shows the serialized skillMarkPrefab through CommonDialog and returns the dialog.
        return CommonDialog.show(this.skillMarkPrefab);
    }
    public void Debug_SkillMax() {
    }

    //==== get function
    /// <summary>
    /// シリアルIDに一致する自軍、敵軍のプレハブを返却
    /// </summary>
    /// <returns></returns>
    public BaseCharaPrefab getPrefab(long serial_id)
    {
        // Towers are searched before enemies, so if both sides held the same serial id, the tower
        // would be returned. Null means neither side matched.
        BaseCharaPrefab bcp = getTowerPrefab(serial_id);
        if (bcp == null)
        {
            bcp = getEnemyPrefab(serial_id);
        }
        return bcp;
    }
    /// <summary>
    /// Linear scan that skips null slots and compares the argument with SerialId.
    /// </summary>
    public BaseCharaPrefab getTowerPrefab(long unit_id)
    {
        foreach (BaseCharaPrefab bcp in this.controlTowerChara.baseCharaPrefab)
        {
            if (bcp == null)
                continue;
            if (bcp.SerialId == unit_id)
            {
                return bcp;
            }
        }
        return null;
    }

    public BaseCharaPrefab getEnemyPrefab(long serial_id)
    {
        // Same scan over the enemy controller's list, returning null when nothing matches.
        foreach (BaseCharaPrefab bcp in this.controlEnemyChara.baseCharaPrefab)
        {
            if (bcp == null)
                continue;
            if (bcp.SerialId == serial_id)
            {
                return bcp;
            }
        }
        return null;
    }
    /// <summary>
    /// 全キャラのプレハブを返却
    /// </summary>
    public List<BaseCharaPrefab> getPrefabList()
    {
        // Builds a new list with towers first, then enemies, dropping null slots.
        List<BaseCharaPrefab> list = new List<BaseCharaPrefab>();
        foreach (BaseCharaPrefab bcp in this.controlTowerChara.baseCharaPrefab)
        {
            if (bcp == null)
                continue;
            list.Add(bcp);
        }
        foreach (BaseCharaPrefab bcp in this.controlEnemyChara.baseCharaPrefab)
        {
            if (bcp == null)
                continue;
            list.Add(bcp);
        }
        return list;
    }


    public List<BaseCharaPrefab> getEnemyPrefabList()
    {
        // Builds a new list of the enemy side only, without null slots.
        List<BaseCharaPrefab> list = new List<BaseCharaPrefab>();

        foreach (BaseCharaPrefab bcp in this.controlEnemyChara.baseCharaPrefab)
        {
            if (bcp == null)
                continue;
            list.Add(bcp);
        }
        return list;
    }

    public long ItemId()
    {
        // Post-increment: with CreateSerialId at 5, the call returns 5 and leaves 6, so
        // consecutive calls give distinct ids.
        long i = this.controlInstallationItem.CreateSerialId;
        this.controlInstallationItem.CreateSerialId++;
        return i;
    }
   
    public InstallationItemPrefab getItemPrefab(long serial_id)
    {
        // Linear scan of the installation item list. Returns null when no SerialId matches.
        foreach(InstallationItemPrefab iip in this.controlInstallationItem.InstallationItemList)
        {
            if (iip == null)
                continue;
            if (iip.SerialId == serial_id)
            {
                return iip;
            }
        }
        return null;
    }

    //デバッグ用。
    public void debug_AllDead()
    {
        List<BaseCharaPrefab> listOBj = getPrefabList();
        foreach (BaseCharaPrefab tmp in listOBj)
        {
            if (tmp == null)
                continue;
            // Enemies are skipped, so only tower characters receive the hit, and each is passed as
            // its own attacker.
            if (tmp.isEnemy)
                continue;
            tmp.UnderAttack(tmp, 8888, tmp.AttackData.AttackID,true,false);
        }
    }


}
