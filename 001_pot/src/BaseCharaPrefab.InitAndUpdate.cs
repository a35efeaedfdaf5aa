/*
 * Sets up a battle character, either an ally doll or an enemy, and runs its per-frame state
 * machine. Assigning baseData sprites the unit and builds its range circles. Init then wires
 * status effects and icons, creates the five-slot orb list, calls StatusInit to snapshot stats and
 * attack timing, and puts the character in the advent state. On each frame, doUpdateCondition
 * dispatches on Cond to an onCondition handler and then runs the shared timers and icon refresh.
 * The stand handler runs blocking and attack timing, which moves the character into the attack
 * state. The projectile helpers work out damage and pass everything to onProjectileAdd.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Calrivio;
using calrivio.math;
using pot;

/// <summary>
/// キャラクター基底クラス
/// </summary>
public partial class BaseCharaPrefab : MonoBehaviour
{
	/// <summary>通常の飛翔物を追加する</summary>
	public void ProjectileAdd( BaseCharaPrefab target, int effect_id )
	{
		// Damage comes from the target's SkillDamageSwitch only while this character is in the
		// skill state and a target exists; otherwise it is the raw attack stat. The final null
		// means no skill data is attached to a normal shot.
		int damage = 0;
		if( Cond == ECond.skil && target != null ){
			damage = target.SkillDamageSwitch( this );
		}else{
			damage = attack;
		}
		onProjectileAdd( target.gameObject, this, spriteWeapon, damage, AttackData, AttackData.BallSpeed, effect_id, target.EffectPos, ProjectilePrefab.getProjectileType( baseData.charaParameter.attackType ), null );
	}

	/// <summary>スキルの飛翔物を追加する</summary>
	public void SkillProjectleAdd( BaseCharaPrefab target )
	{
		// Unlike ProjectileAdd, this always uses skill damage and takes its visual effect id from
		// the unit's skill data rather than from a caller.
		MstSkillData skill_data = baseData.charaParameter.mstUnit.SkillData;
		onProjectileAdd( target.gameObject, this, spriteWeapon, target.SkillDamageSwitch( this ), AttackData, AttackData.BallSpeed, skill_data.BallEffectId, target.EffectPos, ProjectilePrefab.getProjectileType( baseData.charaParameter.attackType ), skill_data );
	}

	/// <summary>表示なしのスキル飛翔物を追加する</summary>
	public void HideSkillProjectleAdd( BaseCharaPrefab target )
	{
		MstSkillData skill_data = baseData.charaParameter.mstUnit.SkillData;
		// A null sprite and effect id 0 give a projectile with no visuals, while damage and skill
		// data still travel with it.
		onProjectileAdd( target.gameObject, this, null, target.SkillDamageSwitch( this ), AttackData, AttackData.BallSpeed, 0, target.EffectPos, ProjectilePrefab.getProjectileType( baseData.charaParameter.attackType ), skill_data );
	}

	/// <summary>表示なしの飛翔物を追加する</summary>
	public void HideProjectleAdd( BaseCharaPrefab target )
	{
		MstSkillData skill_data = baseData.charaParameter.mstUnit.SkillData;
		// Takes the same arguments as HideSkillProjectleAdd, so this also carries skill damage and
		// skill data.
		onProjectileAdd( target.gameObject, this, null, target.SkillDamageSwitch( this ), AttackData, AttackData.BallSpeed, 0, target.EffectPos, ProjectilePrefab.getProjectileType( baseData.charaParameter.attackType ), skill_data );
	}

	private int battleeffectid { get { return 1; } }
	private string underAttackSe { get { return "28"; } }

	#region プロパティ
	/// <summary>パラメータ  ユーザーデータ/エネミーデータを包含する</summary>
	protected BaseCharaData baseData
	{
		get { return _baseData; }
		set
		{
			// The order matters: the sprite is set from the new value first, the node position is
			// recorded, and initBounds runs last because it reads baseData, isSky and location.
			_baseData = value;
			//スプライトデータ設定を先にする
			charaSprite.ResSprite = RuntimeData.GetUnitSprite(value.charaParameter.mstUnit.Id);

			//キャライベントトリガーの設定
			baseCharaNodePos = charaNode.localPosition;

			// Sky-placed units get the sky movement condition; every other place type walks.
			if(baseData.charaParameter.moveType == pot.PlaceType.sky)
				MoveCond = ECondMove.sky;
			else
				MoveCond = ECondMove.walk;


			initBounds();	// あたり・攻撃可能範囲を設定
		}
	}

	/// <summary>属性</summary>
	CharaAttributeKind disposition { get{ return baseData.charaParameter.mstUnit.Zokusei; } }

	public DollAttackType DollType
	{
		get{ return baseData.charaParameter.mstUnit.DollType; }
	}

	/// <summary>攻撃力</summary>
	int attack { get{ return baseData.charaParameter.attack; } }

	/// <summary>防御力</summary>
	int defence { get{ return baseData.charaParameter.defense; } }

	/// <summary>魔防御</summary>
	int magic_defence { get{ return baseData.charaParameter.magic_defence; } }


	/// <summary>固定化したキャラパラ</summary>
	public CharaParameter FixingCharaPara
	{
		get
		{
			// Each call builds a new CharaParameter from the snapshot taken in StatusInit, rather
			// than returning the stored field itself.
			CharaParameter result = new CharaParameter(_fixingCharaPara);
			return result;
		}
	}


	/// <summary>攻撃用スプライト</summary>
	Sprite spriteWeapon { get{ return charaSprite.ResSprite.SpriteWeapon; } }


	/// <summary>エフェクト表示座標</summary>
	public Vector3 EffectPos
	{
		get
		{
			// A local offset that only lifts effects by effectY, the unit's EffectY divided by
			// spritePixelsPerUnit in StatusInit.
			return new Vector3( 0.0f, effectY, 0.0f );
		}
	}

	/// <summary>飛翔物表示座標</summary>
	public Vector3 ProjectileShowPos
	{
		get
		{
			// Starts from the per-direction muzzle offset, then raises it by shotY and by the
			// flying height. For a wyburn this adds back the shotY that ShotRevPosition
			// subtracted.
			var result = ShotRevPosition(_stand_dir);
			result.y += shotY;
			result.y += SkyHeight;
			return result;
		}
	}

	/// <summary>
	/// 弾を向きにより発射位置を少しずらす
	/// </summary>
	public Vector3 ShotRevPosition(Direction dir)
	{
		//ドール別の差分
		Vector3 result = Vector3.zero;
		// Only wyburn dolls get a direction-dependent offset; every other type gets zero, and zero
		// is still divided by spritePixelsPerUnit.
		switch(DollType){
		case DollAttackType.wyburn:	//ワイバーン弾を向きにより位置ずらし
			// The table is indexed by the integer value of the direction, so it must have an entry
			// for every Direction value.
			result = WYBURN_SHOT_REV_POSITION[(int)dir];
			result.y -= shotY;
			break;
		}
		
		result.x /= spritePixelsPerUnit;
		result.y /= spritePixelsPerUnit;
		return result;
	}
	
	/// <summary>baseHitRadius</summary>
	public float BaseHitRadiusY
	{
		get { return base_hit_radius_y; }
		set { base_hit_radius_y = value; } 
	}
	
	/// <summary>ドールのステータスY座標</summary>
	public float HitRadiusY
	{
		// The getter adds HoveringHeight but the setter stores the raw value, so reading
		// HitRadiusY back after setting it returns the stored value plus the current hover.
		get { return hit_radius_Y + HoveringHeight; }
		set { hit_radius_Y = value; } 
	}
	
	/// <summary>ドールが飛ぶ高さ</summary>
	public float SkyHeight
	{
		get
		{
			// Flying units sit one unit higher, plus any hover. For example, a sky unit with
			// HoveringHeight 0.2 gives 1.2, and a ground unit with no hover gives 0.
			float result = 0;
			if(isSky)
				result ++;
			result += HoveringHeight;
			return result;
		}
	}
	
	/// <summary>味方・敵判定</summary>
	public bool isEnemy{ get{ return baseData.dataKind == CharaDataKind.EnemyData; } }

	#endregion


	protected Direction directionTo(Vector2 target){
		// Converts the heading to one of eight sectors measured counter-clockwise from up. The
		// cross-product sign turns Vector2.Angle's 0–180 range into 0–360.
		var vector = target - this.location;
		vector.Normalize();
		var angle = Vector2.Angle(Vector2.up, vector);
		if( Vector3.Cross( Vector2.up, vector ).z < 0 ){
			angle = 360-angle;
		}
		// Adding 22.5, half of a 45-degree sector, centres each sector on its direction. Example:
		// a target straight to the right gives an angle of 90, a negative cross z turns it into
		// 270, then (270+22.5)%360 = 292.5, and 292.5/45 = 6.5 floors to 6.
		angle = (angle+22.5f)%360;
		return (Direction)((int)Mathf.Floor(angle / 45));
	}

	protected bool moveTo(Vector2 now, Vector2 target, float radius, float move_factor, ref Vector2 after, ref float rest ){

		// rest stays 0 unless the target is reached, so callers can carry leftover movement into
		// the next step only on arrival.
		rest = 0.0f;

		// 半径がない場合は移動値身障とする
		if( radius == 0 )
		{
			// With no radius, the arrival tolerance becomes one hundredth of the step. For
			// example, a step of 2 gives a radius of 0.02.
			radius = move_factor / 100.0f;
		}
		
		// 目標地点へのベクトル取得
		Vector2 vec = ( target - now );
		float dist = vec.magnitude;
		vec.Normalize();
		
		// Reaching the target this frame stops exactly on it and returns true. goal_remnant is
		// then reduced by the distance walked.
		if( dist <= move_factor ) //このフレームで到達するなら
		{
			// Example: now (0,0), target (3,4) and a step of 6 give dist 5, rest 1, and after
			// equal to the target. With a step of 2 instead, after is (1.2,1.6), 3 remains, and
			// the method returns whether 3 <= radius.
			rest = move_factor-dist;
			after = now + vec * dist;
			
			goal_remnant -= dist;
			return true;
		}
		else
		{
			// goal_remnant is shared state that each step reduces by the distance actually covered
			// here.
			goal_remnant -= move_factor;
			
			after = now + vec * move_factor;
			dist = ( target - after ).magnitude;

			return ( dist <= radius );
		}
	}


	protected float dashTo(Vector2 now, Vector2 targetVec, float move_factor, ref Vector2 after, ref float moveDist ){
		// Moves by the smaller of the remaining dash distance and the step, and always reduces
		// moveDist by the full step. moveDist can therefore go negative: 1.5 left with a step of 2
		// moves 1.5 and leaves -0.5. The return value is always move_factor.
		if( moveDist <= move_factor ) //このフレームで到達するなら
		{
			after = now + targetVec * moveDist;
			moveDist = moveDist-move_factor;
			return move_factor;
		}
		else
		{
			after = now + targetVec * move_factor;
			moveDist = moveDist-move_factor;
			return move_factor;
		}
	}

	#region スピリット保持関連
	public ControlSoulCrystal SoulCreystal { get{ return controlSoulCreystal; } }
	#endregion

	#region プライベート変数

	public float DistanceGoal {
		get
		{
			// Allies always report 0; only enemies measure their remaining distance to the goal.
			if( !isEnemy )
			{ return 0; }
			return distanceGoal();
		}
	}


	/// <summary>
	///  死ぬ時作動する
	/// </summary>
	public void DeadFucntion()
	{
		// The creation timer and the dead flag are set first, and the skill mark is removed before
		// onDropEvent fires. The sprite effects, status icon and shadow are then switched off.
		CreateTimeEnd();

		deadHp = true;
		
		SkillMarkDelete();
		
		if( onDropEvent != null )
		{
			onDropEvent( this );
		}
		
		charaSprite.shake = false;
		charaSprite.blink = false;
		charaSprite.damage = false;
		unitStatusIcon.Hide();
		kageSpriteRenderer.enabled = false;

		//アニメーション
		if ( ExclusiveDeadAnime)
		{
			// Units with their own death animation keep their facing; all others play the standard
			// death animation facing down.
			charaSprite.AnimId = getAnim(EAnimSet.boss_dead, this._stand_dir);
		}else{
			charaSprite.AnimId = getAnim(EAnimSet.dead, Direction.down);
		}
		
		// Sets the dead step to its intro and removes any breath effect.
		CondStep = ECondStep.dead_intro;
		BreathDelete();
	}


	/// <summary>Soulotを隠蔽する為の隠蔽機能</summary>
	public void CharaHide()
	{
		// Hides the sprite, status icon and shadow, and deactivates the character node, without
		// destroying anything.
		charaSprite.visible = false;
		unitStatusIcon.visible = false;
		kageSpriteRenderer.enabled = false;
		charaNode.gameObject.SetActive(false);
	}
	#endregion


	void initBounds(){	// 交戦範囲、攻撃可能範囲を作成
		
		// Enemies get attack and skill circles only. Allies also get a block circle and a
		// footprint rectangle from their place pattern.
		if( isEnemy ){
			// エネミーの場合はバトルがなくなるまで交戦
			_attackRange = new Circle2D( location, baseData.charaParameter.attackRange );
			float tmpF = baseData.charaParameter.mstUnit.SkillData.Range;
			_skilRange = new Circle2D( location, tmpF );
		}else{
			// 単位セルのあたり判定
			_attackRange.point = location;
			switch( this.baseData.charaParameter.usrUnit.MstUnitData.PlacePattern ) {
			// Footprint in cells: Horizontal is 2x1, Virtical is 1x2, Box is 2x2, and any other
			// pattern is 1x1.
			default:					_boundLayout.width = 1.0f; _boundLayout.height = 1.0f; break;
			case PlacePattern.Horizontal:	_boundLayout.width = 2.0f; _boundLayout.height = 1.0f; break;
			case PlacePattern.Virtical:	_boundLayout.width = 1.0f; _boundLayout.height = 2.0f; break;
			case PlacePattern.Box:		_boundLayout.width = 2.0f; _boundLayout.height = 2.0f; break;
			};

			// 味方の場合初期化時点では交戦拒否し、配置状態になったときに交戦許可するのでここは初期化とする
			_attackRange = new Circle2D( location, baseData.charaParameter.attackRange );	// 攻撃可能範囲
			_blockRange = new Circle2D( location, MstData.LibraryDollTypeData.Get(baseData.charaParameter.dollAttackType).BlockRange );	// ブロック範囲
			float tmpF = baseData.charaParameter.mstUnit.SkillData.Range;
			_skilRange = new Circle2D( location, tmpF );
		}
		// 当たり範囲 = 味方認識用 と 千鳥範囲
		float shot_adjust_Y = baseData.charaParameter.usrUnit.MstUnitData.StatusY / this.spritePixelsPerUnit;	// ステータスYをシビアにした座標位置でおとなしく細工
		// The hit radius scales with the object's vertical scale. For example, HitRadius 1 at
		// localScale.y 0.5 gives 0.5.
		float tmpF_RADIUS = ((float)
		( baseData.charaParameter.mstUnit.HitRadius)) * this.gameObject.transform.localScale.y;
		//攻撃の影響を受ける判定用
		if(isSky){
			// Flying units raise their hit centre by an extra 1 on top of the 0.75 base.
			BaseHitRadiusY = .75f + 1f;
		}else{
			BaseHitRadiusY = .75f;
		}
		// Writes the raw value; the HitRadiusY read below adds HoveringHeight to it.
		HitRadiusY = BaseHitRadiusY; 

		_hitBound = new Circle2D( new Vector2( location.x, location.y + HitRadiusY ), tmpF_RADIUS );
		
		// The scouting bound copies the hit bound's centre and radius.
		_scoutingBound = new Circle2D( new Vector2(location.x, location.y + HitRadiusY), _hitBound.radius );
		
	}

	public void StatusInit(){		

		//ステータスを固定化する( UI的に参照するのみで実質参照はここだけ。難しいので改良時には注意して行うこと。)
		_fixingCharaPara = new CharaParameter( baseData.charaParameter );

		#region アイコン位置
		float pixcel = spritePixelsPerUnit;
		// Pixel offsets from master data are turned into local units. For example, StatusY 40 with
		// 64 pixels per unit gives (40+24)/64 = 1.0.
		statusY = (baseData.charaParameter.mstUnit.StatusY+24) / pixcel;							// ユニットステータスアイコンY
		effectY = baseData.charaParameter.mstUnit.EffectY / pixcel;									// エフェクトY
		damageY = (baseData.charaParameter.mstUnit.StatusY+24) / pixcel;							// ダメージ表現Y
		shotY = baseData.charaParameter.mstUnit.EffectY / pixcel;							// ショットY

		//アイコン位置変更
		Vector3 pos = unitStatusIcon.transform.localPosition;
		pos.y = statusY;
		unitStatusIcon.transform.localPosition = pos;
		#endregion
		
		//攻撃遅延カウンター
		attack_delay = baseData.charaParameter.attackSpd;
		_fixingAttackDelay = attack_delay;
		attack_timer = attack_delay;
		attack_wait_time = baseData.charaParameter.wait_time;
		
		//スキル
		MstSkillData skill_data = baseData.charaParameter.mstUnit.SkillData;
		// A skill with an empty name is sealed with 0 uses, while the max is kept at 1 so it is
		// never zero.
		if( skill_data != null ){
			skil_usages_max = skill_data.Usages; 
			skil_usages = skil_usages_max;
			if( skill_data.SkillName == string.Empty ){	//スキル無し
				skil_usages = 0;						//発動回数ゼロでスキル封印
				skil_usages_max = 1;					//プロトコルへの値渡し用最小値
			}
		}

		//自動発動スキル
		if( isEnemy == false && baseData.charaParameter.leader == true ){
			MstSkillData as_data = baseData.charaParameter.mstUnit.AutoSkillData;
			if( as_data != null ){
				autoSkil_usages_max = as_data.Usages;
				autoSkil_usages     = autoSkil_usages_max;
				if( as_data.SkillName == string.Empty ){	//スキル無し
					autoSkil_usages = 0;						//発動回数ゼロでスキル封印
					autoSkil_usages_max = 1;					//プロトコルへの値渡し用最小値
				}
			}
		}
		
		//ユニットの属性色のスキル発動に要するオーブ数をリストに格納
		spendSkillOrb[((int)baseData.charaParameter.attribute)-1] = baseData.charaParameter.spend_orb;
		
		
		//LibraryDollTypeData Get()で引っ張ってDollTypeから必要な値をとる。
		MstDollTypeData tmpdata = MstData.LibraryDollTypeData.Get(baseData.charaParameter.dollAttackType);

		//参照できることのはず
		if(tmpdata != null){
			// If no doll-type data is found, these fields and the attack interval kind keep their
			// previous values.
			special_attack_num = tmpdata.SpecialAttackCount;	// 特殊攻撃する確率
			
			evade_rate = tmpdata.EvadeRate;						// 回避率ならびに回避判定
			block_lnvalid = tmpdata.isBlockInvalid;			// プロトコルで不可となったらここに渡す
			//インターバル攻撃ならここ足す。
			switch(DollType)
			{	
			// Summoners and magicians with a positive AttackIntervalSquare fire on square timing;
			// a zero or negative value, and every other doll type, use time-based timing.
			case DollAttackType.summoner:
			case DollAttackType.magician:
				attack_interval_square_max = tmpdata.AttackIntervalSquare;
				if(attack_interval_square_max <= 0){
					_attack_interval_kind = AttackIntervalKind.time;
				}else{
					_attack_interval_kind = AttackIntervalKind.square;
				}
				break;
			default:
				_attack_interval_kind = AttackIntervalKind.time;
				break;
			}
		}

		//爆発初期化
		BlastInit();

		
	}



	#region インタフェース

	/// <summary>隠蔽情報のアップデート・継承のために呼ばれる</summary>
	public void StatusNumUpdate(){
		// Returns early while statusNum is null, which is how Init leaves it after destroying the
		// object.
		if(statusNum != null){
			statusNum.setValue( CharaAttributeKind._none_, battle_status_effect_manager.DataCount);
			statusNum.gameObject.SetActive(battle_status_effect_manager.DataCount > 0);
		}
	}

	// 初回初期化用
	public void Init( ControlSoulCrystal sCreystal, bool touch, BattleStatusEffect fusion_status = null ){	
		
		// Touch-disabled characters lose collider input; the collider is never re-enabled here
		// when touch is true.
		if( !touch && this.collider2D != null ){
			this.collider2D.enabled = false;
		}


		// The status-effect manager is initialised before anything else reads it. The icon manager
		// is initialised before its update method is hooked to the manager's event.
		battle_status_effect_manager.Init(this);

		CreateTimeStart();
		CharaAnimeInit();

		unitStatusIcon.StatusIconManager.Init();
		battle_status_effect_manager.onIconManagerListSetEvent = unitStatusIcon.StatusIconManager.SetUpdate_BattleStatusEffect;
		
		// statusNum must be set before Init is called, because its gameObject is destroyed without
		// a null check.
		GameObject.Destroy(statusNum.gameObject);
		statusNum = null;
		
		controlSoulCreystal = sCreystal;	// ソウルクリスタルの引き渡し ＆ オブジェクト生成
		
		// 敵か味方かで簡易存在判定 
		Vector2 tmpVec = resMap.Attribute.Center;
		// The initial facing points toward the map's centre.
		_stand_dir = directionTo(tmpVec);
		// 属性オーブの使用量設定
		spendSkillOrb = new List<int>();	// C#はコンストラクタで生成されないっぽいので手動で
		for( int loop = 0; loop < 5; ++loop ){
			spendSkillOrb.Add(0);
		}
		
		StatusInit();	// ステータス類を初期化
		
		if( fusion_status != null )
		{
			// A fusion status is appended only after StatusInit, so it applies on top of freshly
			// initialised stats.
			BattleStatusEffectAppend(fusion_status, false);
		}

		_locationCenter = this.gameObject.transform.localPosition;

		Cond = ECond.advent;	// まずは配置
		if( isEnemy ) {
			// An enemy joining partway along its route starts from the given route index; nextNode
			// then advances one step past it.
			if( baseData.charaParameter.onTheWay ) { route_pos = baseData.charaParameter.onTheWayNumber; }
			this.gameObject.name = string.Format( "{0}({1})", baseData.charaParameter.mstUnit.Name, baseData.charaParameter.id );
			
			// targetLocation初期化用
			_targetLocation = _locationCenter;
			Vector2 tmpVec2 = Vector2.zero;
			// nextNode increments route_pos before reading the route, so the first target is the
			// point after the current index.
			nextNode( _targetLocation, ref _targetLocation, ref tmpVec2 );

			BattleAreaExistence = false;	// エネミーはあたりを行わない
			enemy_pos_fix = baseData.charaParameter.posFix;

			if(charaOffset != null){
				switch(getCharaParameter().mstUnit.DollType){
				case pot.DollAttackType.gate:
				case pot.DollAttackType.cannon:
					break;
				default:
					// Non-gate, non-cannon enemies cycle through four offsets using a counter that
					// is incremented before use. With the counter at 3, the next enemy gets slot
					// 0.
					charaOffset.localPosition = _offtset[++_nOfftset%4];
					break;
				}				
			}
		}else{
			// Allies are named with the hex unit id. For example, unit id 255 gives "(FF)".
			this.gameObject.name = string.Format( "{0}({1})", baseData.charaParameter.mstUnit.Name, baseData.charaParameter.usrUnit.UnitID.ToString("X") );
			_attackRange.point = location;
			_boundLayout.center = location;
			// Built with roop false here; CircleCreate rebuilds it with roop true when the battle
			// window opens.
			AttackCircleCreate( false );	// 攻撃可能範囲サークルオブジェクト生成
			
			// 味方の初期存在判定はfalseになってる
			// 仲間の配置完了後からでいいのでは
			BattleAreaExistence = true;

			// マルチモードならプレイヤー表示
			if( multi_mode )
			{ PlayerNumberShow(); }
		}

		// Blocking capacity comes from doll-type data and is set for both allies and enemies.
		block_max = MstData.LibraryDollTypeData.Get(baseData.charaParameter.dollAttackType).BlockNum;
		block_target = new BattleBlockManager();
		blocker = isBlock;

		// 敵か味方かの情報HPゲージ色などなど
		_attack_mode = eAttackMode.far;
		InitCharaSpritePivot();

		// HPバーの最大値と攻撃属性を設定
		if( unitStatusIcon != null )
		{
			unitStatusIcon.hp_max = baseData.charaParameter.MaxHp;
			unitStatusIcon.hpValue = baseData.charaParameter.Hp;
			unitStatusIcon.Init( baseData.charaParameter.attribute );
		}
		
		DebugMenu.test_nameSet( this );
	}

	#region ドールが攻撃範囲表示時に作成する範囲サークルに関する機能群-
	void CircleCreate()
	{
		// The attack circle is always rebuilt; the skill circle is rebuilt only while skill uses
		// remain.
		AttackCircleCreate( true );
		
		if( isSkillUsages ){
			SkillCircleCreate();
		}
	}
	
	public void AttackCircleCreate( bool roop )
	{
		// Destroys any existing circle first, so at most one attack circle object is held at a
		// time.
		if( attackCircleObj != null ){
			attackCircleObj.destroy();
			attackCircleObj = null;
		}
		attackCircleObj = CircleObject.CircleCreate( attackCirclePrefab, baseData.charaParameter.attackRange, roop, this.transform, resMap );
		// 攻撃可能範囲表示時に作成する攻撃可能範囲サークルオブジェクト
	}
	
	public void SkillCircleCreate()
	{
		if( skillCircleObj != null )
		{
			skillCircleObj.destroy();
			skillCircleObj = null;
		}
		// 攻撃可能範囲表示時に作成する発動範囲サークルオブジェクト
		skillCircleObj = CircleObject.CircleCreate( skillCirclePrefab, baseData.charaParameter.mstUnit.SkillData.Range, true, this.transform, resMap );
	}
	

	public void AttackCircleHide()
	{
		// Close is used here, unlike the destroy calls in the create methods; the reference is
		// kept.
		if( attackCircleObj != null ) { attackCircleObj.Close(); }
	}
	
	public void SkillCircleHide()
	{
		if( skillCircleObj != null ) { skillCircleObj.Close(); }
	}
	#endregion
	
	/// <summary>戦闘中に使用する収得サークル表示フラグのプロパティ</summary>
	public bool BattleWindowShow
	{
		get { return battle_window_show; }
		set
		{
			battle_window_show = value;
		}
	}

	/// <summary>戦闘表示時のイベント内容はここに記載</summary>
	public void BattleWindowShowEvent()
	{		
		BattleWindowShow = true;
		CircleCreate();
	}
	
	/// <summary>戦闘表示時のイベント内容はここに記載</summary>
	public void BattleWindowHideEvent()
	{
		BattleWindowShow = false;
		AttackCircleHide();
		SkillCircleHide();
	}
	
	/// <summary>スキル演出待ち中に発動範囲を生成・削除発動するプロパティ</summary>
	public bool SkillCircleActive
	{
		set
		{
			// True only reactivates an existing circle and never creates one; false destroys it
			// and clears the reference.
			if( value )
			{	// 範囲内にいるドールはskillCircleObjを常時表示
				if( skillCircleObj != null )
				{
					skillCircleObj.gameObject.SetActive( true );
				}
			}else{
				if( skillCircleObj != null )
				{
					skillCircleObj.destroy();
					skillCircleObj = null;
				}
			}
		}
	}
	
	/// <summary>スキルを発動する時に必要なマークをアクティブにするプロパティ</summary>
	public bool SkillMarkActive
	{
		set
		{
			// The mark is hidden first, then shown again only while the character is standing.
			// SkillMarkShow itself does nothing when the flag is false.
			skill_mark_active = value;
			SkillMarkHide();
			if( _cond == ECond.stand ) {
				SkillMarkShow();
			}else{
				SkillMarkHide();
			}
		}
	}
	
	/// <summary>スキル発動に必要なマークを表示させる</summary>
	/// <remarks>スキル発動に必要なマーク非表示は、 非表示メソッドを直接呼び出して下さい</remarks>
	void SkillMarkShow()
	{
		if( skill_mark_active == false ){ return; }
		
		// Any previous mark object is destroyed before a new one is shown.
		if( skillMarkObj != null ) { skillMarkObj.destroy(); }
		
		skillMarkObj = CommonDialog.show( skillMarkPrefab );	// エフェクトとして実装
		skillMarkObj.gameObject.transform.parent = this.transform;
		Vector3 pos = skillMarkObj.gameObject.transform.localPosition;
		pos.x = 0;
		pos.y = 0;
		// The mark is placed at the character's origin and nudged slightly forward in z, with its
		// scale reset after reparenting.
		pos.z = -0.001f;
		skillMarkObj.gameObject.transform.localScale = Vector3.one;
		skillMarkObj.gameObject.transform.localPosition = pos;
	}

	/// <summary>スキル発動に必要なマークを非表示にする</summary>
	/// <remarks>スキル発動に必要なマーク表示は、 表示メソッドを直接呼び出して下さい</remarks>
	void SkillMarkHide()
	{
		// Hiding only closes the mark and keeps the reference; SkillMarkDelete destroys it and
		// clears the reference.
		if( skillMarkObj != null ) { skillMarkObj.Close(); }
	}

	public void SkillMarkDelete(){
		if(skillMarkObj != null){
			skillMarkObj.destroy();
		}
		skillMarkObj = null;
	}

	#region 各戦闘状態時のフレーム処理メソッド

	/// <summary>ゲームをゲームオーバーに初期化する</summary>
	public void GameOverReset()
	{
		// Dead or picked-up targets are pruned first, then targeting, status effects and block
		// refresh are cleared.
		doUpdateReference();
		attackTarget = null;
		battle_status_effect_manager.DataClear();
		block_refresh = false;
		kageSpriteRenderer.enabled = true;
		AnimeReset();
		BreathDelete();
		if(skillCircleObj != null){	// スキル
				// An existing skill circle is reactivated rather than rebuilt.
				skillCircleObj.gameObject.SetActive(true);
		}
		FallingReset();
	}

	/// <summary>ドールの削除を発動する</summary>
	public void Delete(){
		UnityEngine.Object.Destroy(this.gameObject);
	}


	/// <summary>update系の代表処理 アニメーション</summary>
	public virtual void doUpdateAnimation()
	{
		if( baseData == null ) { return; }
		// The animation advances by frame time scaled by anime_motion_speed.
		charaSprite.doUpdateSprite( Time.deltaTime * anime_motion_speed );	// キャラクタースプライトアニメ更新
	}
	
	/// <summary>update系の代表処理　移動</summary>
	public virtual void doUpdateMove()
	{
		// Picked-up characters do not move.
		if( baseData == null || _cond == ECond.pickup ) { return; }
		
		switch( Cond )
		{
		case ECond.attack:{		// 攻撃する瞬間のX座標移動を実装するための処理
			onMoveAttack();
		}break;
		case ECond.move:
			// ドール同士のすれ違いに関する実装漏れが発覚したので位置変更判定が必要なのはエネミーだけとする
			if( isEnemy ) {
				onMoveMove();
			}
			break;

			// 座標移動
		case ECond.pos_change_move:	onMovechangeMove(); break;
		case ECond.skil:
		case ECond.auto_skil:
			onMoveSkil();
			break;
		}
		
		
	}
	
	/// <summary>update系の代表処理　攻撃</summary>
	public virtual void doUpdateAttack()
	{
		if( baseData != null && _cond != ECond.pickup ) { return; }
	}
	
	/// <summary>update系の代表処理　AIと状態</summary>
	public virtual void doUpdateCondition()
	{
		if( baseData == null || _cond == ECond.pickup ) { return; }
		
		// 状態実行
		
		if(stop_skil){
			// While stop_skil is set, status effects are recalculated and the frame ends early.
			// Regeneration, draw order, timers and icon updates are skipped for that frame.
			BaseCharaPrefab buf = this;
			battle_status_effect_manager.StatusEffectReCalculate( ref buf );
			return;
		}else{
			switch( Cond )
			{
			case ECond.none: break;
			case ECond.pickup:	onConditionPickup();break;				// ピックアップ中状態は、非表示のユーザードールにしか無いので、ここに記載する
			case ECond.pos_change:onConditionPosChange();break;			// ドール同士の位置変更時に使用
			case ECond.pos_change_move:onConditionPosChangeMove();break;	// 位置変更の移動中
			case ECond.advent:	onConditionAdvent();break;					// 配置
			case ECond.advent_gate: onConditionGateAdvent();break;			// ゲート配置
			case ECond.stand:	onConditionStand();break;					// 待機
			case ECond.falling:	onConditionFalling();break;
			case ECond.crawl_out:	onConditionCrawlOut();break;				// 地中から出現状態
			case ECond.move:	onConditionMove();break;					// 移動
			case ECond.attack_crystal:onConditionAttackCrystal();break;		// 移動完了
			case ECond.attack:	onConditionAttack();break;					// 攻撃
			case ECond.blast: onConditionBlast(); break;					// 魔符爆発
			case ECond.blast_stay: onConditionBlastStay(); break;			// 魔符爆発後の留まり
			case ECond.gate_create:onConditionGateCreate();break;			// ゲートの敵ドール作成
			case ECond.summoner_stay:onConditionSummonerStay();break;		// 召喚士敵出現後停滞中
			case ECond.psychics_move:onConditionPsychicsMove();break;		// 超能力者移動
			case ECond.teleport_move:onConditionTeleportMove();break;		// テレポートワンド移動
			case ECond.teleport_back:onConditionTeleportBack();break;		// テレポートワンド戻り
			case ECond.skil:{	// スキル発動
				// The skill state has separate multiplayer and single-player handlers.
				if(MultiMode){
					Multi_onConditionSkil();//マルチスキル発動
				}else{
					onConditionSkil();//シングルスキル発動
				}
			}break;													
			case ECond.auto_skil:{ // 自動発動スキル	単一
					onConditionAutoSkil();
				}break;
			case ECond.dead:			onConditionDead();break;				// 消滅
			case ECond.suicide_attack:	onConditionSuicideAttack();break;		// 自爆攻撃
			case ECond.erase: break;
			case ECond.win_anime:{// 勝利アニメ
					onConditionWin();
				}break;
			case ECond.win: break;
			case ECond.harite: onConditionHarite(); break;													// はりて
			case ECond.wait: break;
			}
		}
		

		
		// These shared updates run after every state handler except on the stop_skil path.
		RecuperativeMain();
		DrawOrder();
	
		TimeManagerMain();
		battle_status_effect_manager.doUpdate();
		BlastCountdownBeforeUpdate();
		
		CreateTimeUpdate();
		BossInvisibleUpdate();

		
		// ユーザードールステータスアイコン調整
		if( unitStatusIcon != null )
		{
			// The HP bar is refreshed from the current parameters every frame, not only when
			// damage is dealt.
			unitStatusIcon.hp_max = this.baseData.charaParameter.MaxHp;
			unitStatusIcon.hpValue = this.baseData.charaParameter.Hp;
			unitStatusIcon.StatusIconManager.doUpdate();
			unitStatusIcon.StatusIconManager.doCleanup();
		}

	}

	/// <summary>update系の参照スキャン</summary>
	/// <remarks>このclassのdoUpdateのUpdateReferenceではupdateタイミング違いで正常な方がキャンセルされるのでここで更新する</remarks>
	public virtual void doUpdateReference()
	{
		BlockRefreshUpdate();
		PsychicsRefresh();
		TeleportRefresh();
		
		if(attack_target == null){return;}
		// Matches are collected first and removed afterwards, because removing from a List while
		// iterating it with foreach throws. Null entries are left in place.
		List<BaseCharaPrefab> tmpCharaList = new List<BaseCharaPrefab>();
        foreach( BaseCharaPrefab chara in this.attack_target )
        {
			if(chara != null && (chara.isDead || chara.isPickup)){
				tmpCharaList.Add(chara);
			}
		}
		foreach( BaseCharaPrefab target in tmpCharaList){
			this.attack_target.Remove(target);
		}
	}

	/// <summary>update系の消滅時判定</summary>
	public virtual void doUpdateErace()
	{
	}

	/// <summary>update系の代表 防衛戦後</summary>
	public virtual void doUpdateDefenceMap()
	{
		if( baseData == null ) { return; }
		
		// After defence only the animation and draw order are updated; no state logic runs.
		charaSprite.doUpdateSprite( Time.deltaTime * anime_motion_speed );	// キャラクタースプライトアニメ更新
		DrawOrder();
	}
	
	#endregion
	
	
	/// <summary>デッチ移動中の次地点を検索 位置情報返却版</summary>
	bool nextNode( Vector2 now, ref Vector2 result, ref Vector2 vdir )
	{
		ResRoute tmpResRoute = getCharaParameter().route;
		
		// route_pos is advanced before indexing, so each call returns the next route point. The
		// point is converted to a map location, and the method always returns true.
		route_pos++;

		Point2 tmpPoint2 = (Point2)tmpResRoute.points[ this.route_pos ];
		result = resMap.Attribute.convertLocation( tmpPoint2.x, tmpPoint2.y );
		
		return true;
	}
	
	// 状態ごとの処理-

	/// <summary>条件ピックアップ時に動く</summary>
	protected virtual void onConditionPickup()
	{
		charaSprite.AnimId = ResUnitSprite.EAnim.PICK_ANIM;
	}

	/// <summary>条件配置時に動く</summary>
	protected virtual void onConditionAdvent()
	{
		if( isEnemy ){
			if(isGhost)
			{
				// Ghost enemies start with block refresh on.
				block_refresh = true;
			}
			switch( DollType ){
			case DollAttackType.gate:
				MovePattern = EMovePattern._none_;	// 動かない状態
				BattleAreaExistence = true;			// あたりを起動させて
				// A gate stands still with its hitbox enabled and a zeroed summon timer, then
				// waits in advent_gate before creating enemies.
				summon_delay = MstData.LibraryDollTypeData.Get(DollType).GateCreateTime;
				summon_timer = 0;
				Cond = ECond.advent_gate;			// ゲートアドベントから移行する
				break;
			case DollAttackType.underground:
				// Underground enemies stay hitless and blocked from refresh until their crawl-out
				// animation ends.
				block_refresh = true;
				BattleAreaExistence = false;
				MovePattern = EMovePattern.normal;	
				Cond = ECond.crawl_out;
				break;
			case DollAttackType.frog:
				MovePattern = EMovePattern.jump;	// カエル
				JumpStart();
				break;
			case DollAttackType.cannon:
			default:
				// Fixed-position enemies stand in place with their hitbox on; all others start
				// moving along the route.
				if( isEnemyPosFix ){
					MovePattern = EMovePattern._none_;	// 動かない状態
					BattleAreaExistence = true;			// あたりを起動させて
					Cond = ECond.stand;
				}else{
					MovePattern = EMovePattern.normal;
					Cond = ECond.move;					// 移動開始
				}
				break;
			}
			
			// スパークルエフェクト
			InitSparkleEffect();
			
		}else{
			// An ally marks its map cells as occupied before standing.
			SetOccupyMap(OccupyMap); 	// 配置完了
			Cond = ECond.stand;			// 待機状態へ
		}
	}
	
	/// <summary>アドベントのアニメーションが終了のを待つ</summary>
	protected virtual void onConditionCrawlOut()
	{
		if( charaSprite.isEnd ) {			// ゲート配置
			// Block refresh is cleared when the crawl-out animation ends, which lets blocking
			// apply to this enemy once it starts moving.
			block_refresh = false;
			Cond = ECond.move;
		}
	}

	/// <summary>アドベントのアニメーションが終了のを待つ</summary>
	protected virtual void onConditionGateAdvent()
	{
		if( charaSprite.isEnd ) {			// ゲート配置
			Cond = ECond.gate_create;
		}
	}


	/// <summary>条件位置変更時に動く</summary>
	protected virtual void onConditionPosChange()
	{
		// Characters that cannot change position go back to standing. Dead ones go on to the move.
		if( !canPosChange && !isDead ) // posChageがfalseになってるのとは別で使えないタイプのユーザドール対策
		{
			Cond = ECond.stand;		// 動かせない状態
			return;
		}

		// The destination cells are reserved before the move animation begins.
		OccupyMap.CharaPut = true;
		SetOccupyOnlyMap( AfterMapRect );

		InitChangeMove();
		Cond = ECond.pos_change_move;
	}

	/// <summary>条件位置変更モーション時に動く</summary>
	protected virtual void onConditionPosChangeMove()
	{
		// 移動方向取得
		Direction dir = directionTo( _targetLocation );
		// Passes the current animation time so the move animation continues instead of restarting
		// when the direction changes.
		charaSprite.setAnim( getAnim(EAnimSet.move, dir), charaSprite.Time );
		
		// The logical location is pinned to _locationCenter each frame while moving.
		location = _locationCenter;
	}

	/// <summary>条件待機時に動く</summary>
	protected virtual void onConditionStand()
	{
		
		//ユーザードール予約スキル
		if( skil_booking )
		{
			// A booked skill takes up the whole frame, and movement and attacks resume on the next
			// one.
			skil_booking = false;
			UsrSkilLogAppend();
			return;
		}

		// 移動か攻撃
		if( isEnemy ){
			switch(MovePattern){
			case EMovePattern._none_:
				break;
			case EMovePattern.jump:{	//カエル
					if( !goal ){
						// Frogs wait until jump_timer exceeds jump_delay before jumping; this
						// method never resets the timer.
						if( jump_timer > jump_delay ){
							JumpStart();
						}else{
							jump_timer += Time.deltaTime;
						}
					}else if(isJump){
						//ここまで来たとき着陸していないとバグ洞
						JumpEnd();
					}
					break;
				}
			case EMovePattern.free_ran:break;
			default:{
					if( isFree ){
						Cond = ECond.move;
					}
					break;
				}
			}
			// This check comes after the move-pattern switch, so an enemy at the goal switches to
			// attacking the crystal even if Cond was just set to move.
			if(goal && isFree){
				Cond = ECond.attack_crystal;
			}
		}
		
		// Blocking runs before the attack check in the same frame.
		StandBlock();	// 再送処理があるので配慮する
		StandAttack();
		
		if(	isFreeRanSearch && isRaptoresStandToMove ){
			RaptoresSearch();
			Cond = ECond.move;
		}
	}
	
	public void StandBlock(){

		// Only the master client decides blocks.
		if(!isMasterClient){return;}

		//ブロック判定は味方だけ通る。
		//ブロック判定後にコンディションstandで判定開始している。ブロックするユニットは、ドールアタックタイプstandの後、ブロック判定。
		if( isBlocker && !isEnemy && isBlock ){
			List<BaseCharaPrefab>list = onBlockSearch( this );
			if(list != null){
				foreach( BaseCharaPrefab target in list){
					
					//main Charaが指定で、もうブロック判定に移行している場合先に処理途中でCharaを登録される潜在バグあり
					if(target == null){
						continue;
					}
					// Targets already blocked by someone are skipped.
					if(target.block_lock.AlreadyBlock){
						continue;
					}
					//ブロック後の2回目の判定でここを突破したドールガブロックが残る恐れあり
					if(isBlock && !target.isBlockRefresh)
					{
						BlockAddLogAppend(target);//特定アクション
					}else{
						// The loop stops at the first target that cannot be blocked, so later
						// entries in the list are not tried this frame.
						break;
					}
				}
			}
		}
	}
	
	public void StandAttack(){

		//魔符爆発の設置後の待機時間
		if( BlastCountdownUpdate() ){
			return;
		}
		
		//テレポートの硬直時間短縮
		if(isNinja){
			// A teleporting character starts a teleport attack once teleport_timer exceeds
			// teleport_delay. The timer is reset to 0 when it fires and accumulates frame time
			// otherwise.
			if( teleport_timer > teleport_delay )
			{
				teleport_timer = 0;
				TeleportAttackStart();					
				return;
			}else{
				teleport_timer += Time.deltaTime;
			}
		}

		//攻撃前スタンバイ
		AttackTimingCheck();

		//スキルが使用不可なら処理を返す
		if( !CanSkillsUsed ) { return; }
	}
	
	protected void AttackTimingCheck(){
		//攻撃可能

		switch(_attack_interval_kind)
		{	
		case AttackIntervalKind.square:{
				// Square timing fires once per flagged timing and clears the flag. As with time
				// timing, only the master client enters the attack state when a target is found.
				if( AttackIntervalSquareTiming && CanAttackUsed ){
					attack_interval_square_timing = false;
					NormalAttackSearch();
					CheckStayAnime();	//スタンドモーションで撃つと格好悪いのはここで!
					if(attack_target != null)
					{
						//自分が攻撃するユニットならそのことを登録する。
						if(isMasterClient){
							Cond = ECond.attack;
						}
					}else{
						if(isNinja){
							ninja_attack_end = true;	
						}
					}
				}
			}break;
			
		default:{
				// Time timing advances only while attacks are usable and resets to 0 when it
				// fires. For example, with AttackDelayWait 1.0 and frames of 0.016, the timer
				// passes 1.0 after 63 increments, and the next call searches for a target.
				if( attack_timer > AttackDelayWait ) {
					attack_timer = 0;
					
					NormalAttackSearch();
					CheckStayAnime();	//スタンドモーションで撃つと格好悪いのはここで!
					
					if( attack_target != null )
					{
						//自分が攻撃するユニットならそのことを登録する。
						if(isMasterClient){
							Cond = ECond.attack;
						}
					}
					else 
					{
						// Finding no target ends a teleporter's attack cycle.
						if(isNinja){
							ninja_attack_end = true;
						}
					}
				}else{
					if(CanAttackUsed){
						attack_timer += Time.deltaTime;
					}
				}
			}break;
		}
	}
	#endregion
}
