/*
 * Holds one doll type's master record. loadJson fills the raw fields from JSON keys named like the
 * fields, and toJson writes the same raw values back under those keys. Several getters turn stored
 * numbers into floats divided by 100, or turn 0/nonzero ints into bools, so callers see scaled
 * values while the JSON keeps the stored units. The parameterless constructor yields an
 * all-default record, which MstLibraryDollTypeData.Get hands out for _none_.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using pot;

namespace pot
{
	[System.Serializable]
	public class MstDollTypeData
	{
		/// <summary>
		/// This is the key MstLibraryDollTypeData.Get searches by, and Get returns the first record
		/// with a matching type.
		/// </summary>
		private DollAttackType 	type; 					// 攻撃タイプ
		private PutPosition		put_position;			// 配置場所
		private string			explain; 				// 説明
		private int 			block_num;				// 通す敵数(範囲)
		private PlaceType 		move_type; 				// 移動タイプ（移動できる場所）
		/// <summary>
		/// Stored in hundredths; BlockRange divides by 100, so 250 reads as 2.5.
		/// </summary>
		private int 			block_range;			// 射程
		private int 			evade_rate; 			// 回避率（ユニットタイプごとに回避技持ってるとそれ以下に補正されるかな）
		private int 			overthrow_sc; 			// 倒したときのSC
		private int 			relottery_orb; 			// SC抽選でリロールされる数
		/// <summary>
		/// Stored as a percentage and exposed divided by 100, so 150 reads as 1.5;
		/// orb_attack_rise_raito works the same way.
		/// </summary>
		private float			sc_attack_rise_raito;	// クリスタルに置かれたドールの攻撃力上昇倍率
		private float			orb_attack_rise_raito;	// オーブを撃つドールの攻撃力上昇倍率
		/// <summary>
		/// Stored as an int; Haste treats any nonzero value, negative included, as true.
		/// </summary>
		private int 			haste; 					// trueだと先制技発動(デフォルトはfalse)
		/// <summary>
		/// FusionRaito divides by 100, while isFusion tests the raw value against zero, so any
		/// nonzero rate enables fusion.
		/// </summary>
		private float 			fusion_raito; 			// フュージョン率
		private float 			gate_create_time; 		// ゲート発生時間
		private float 			underground_time; 		// 地面潜伏時間
		private float 			bomb_time; 				// 爆発までの時間
		/// <summary>
		/// JumpRange returns this raw value, while JumpRangeFloat gives it in hundredths, so 300
		/// becomes 3.0.
		/// </summary>
		private int 			jump_range; 			// 最大ジャンプ距離
		private float			jump_wait; 				// ジャンプのときの滞空時間と思われる
		private int 			special_attack_id; 		// 変身にて獲得する固有攻撃ID
		private float 			reward_time; 			// 倒したときのボーナスタイム
		private float 			teleport_wait_time; 	// テレポートしてくる待ち時間
		private int 			special_attack_count; 	// 最大攻撃回数
		private int				attack_interval_square;	// 攻撃判定範囲の直径
		private float			overthrow_parameter;	// 倒れるしきい値
		private float 			boss_scale; 			// ボススケール
		private int				physics_invalid;		// 物理攻撃に対して無効化する
		private float 			shock_range; 			// 衝撃波の射程距離
		private int				block_invalid;			// ブロックに対して無効化する
		private float			hovering_height;		// 浮遊高度


		/// <summary>
		/// Leaves every field at its type default: numbers and enums at zero and explain null.
		/// </summary>
		public MstDollTypeData() { }
		
		public MstDollTypeData(Dictionary<string,object> json)
		{
			loadJson(json);
		}
		
		public DollAttackType	Type				{ get{ return type; } }
		public PutPosition		PutPosition			{ get{ return put_position; } }
		public string			Explain				{ get{ return explain; } }
		public int				BlockNum			{ get{ return block_num; } }
		public PlaceType		MoveType			{ get{ return move_type; } }
		public float			BlockRange			{ 
			get
			{
				if(block_range == 0)
				{
					return 0f;
				}
				return block_range/100f; 
			}
		}
		public int				EvadeRate			{ get{ return evade_rate; } }
		public int				OverthrowSc			{ get{ return overthrow_sc; } }
		public int				RelotteryOrb		{ get{ return relottery_orb; } }
		public float			ScAttackRiseRaito	{ get{ return sc_attack_rise_raito/100f; } }
		public float			OrbAttackRiseRaito	{ get{ return orb_attack_rise_raito/100f; } }
		public bool 			Haste				{ 
			get
			{
				if(haste == 0)
				{ 
					return false;
				}
				else
				{
					return true;
				}
			}
		}
		public float			FusionRaito		{ get{ return fusion_raito/100f; } }
		public bool				isFusion		{ 
				get
				{ 
					if(fusion_raito == 0f)
					{
						return false;
					}     
					return true;    
				}
		}
		public float			GateCreateTime	{ get{ return gate_create_time; } }
		public float			UndergroundTime	{ get{ return underground_time; } }		
		public float			BombTime			{ get{ return bomb_time; } }
		public int				JumpRange			{ get{ return jump_range; } }
		public float			JumpRangeFloat		{ get{ return jump_range/100f; } }
		public float			JumpWait			{ get{ return jump_wait; } }
		public int				SpecialAttackId		
		{
			get
			{
				return special_attack_id;
			}
		}
		public float			RewardTime			{ get{ return reward_time; } }
		public float			TeleportWaitTime	{ get{ return teleport_wait_time; } }
		public int 				SpecialAttackCount	{ get{ return special_attack_count; } }
		public int				AttackIntervalSquare	{ get{ return attack_interval_square; } }
		/// <summary>
		/// Stored as a percentage; 50 reads as 0.5.
		/// </summary>
		public float 			OverthrowParameter	{ get{ return overthrow_parameter/100f; } }
		public float			BossScale		
		{ 
			get
			{ 
				// A zero scale gives 0, and any other value, negative included, passes through
				// unchanged. isBigBoss is false exactly when this is 0.
				if(boss_scale == 0.0f)
				{
					return 0.0f;
				}
				return boss_scale; 
			}
		}
		public bool				isBigBoss		
		{ 
			get
			{ 
				if(BossScale == 0.0f)
				{
					return false;
				}
				
				return true;
			}
		}
		public bool				isPhysicsInvalid {
				get{
					// Any nonzero stored flag counts as true, here and in isBlockInvalid.
					return (physics_invalid == 0)?false:true;
				}
		}
		public float			ShockRange	{ get{ return shock_range; } }
		public bool				isBlockInvalid {
				get{
					return (block_invalid == 0)?false:true;
				}
		}
		public float			HoveringHeight	{ get{ return hovering_height; } }
		
		
		#region JSON
		//-------------------------------------
	
		public void loadJson(Dictionary<string,object> json)
		{
			// Each read passes the field's current value to JsonValue.get as its fallback argument
			// and casts the result to the field's type; the keys are the field names.
			type					= (DollAttackType)JsonValue.get(json,"type",type);
			put_position			= (PutPosition)JsonValue.get(json,"put_position",put_position);
			explain					= (string)JsonValue.get(json,"explain",explain);
			block_num				= (int)JsonValue.get(json,"block_num",block_num);
			move_type				= (PlaceType)JsonValue.get(json,"move_type",move_type);
			block_range				= (int)JsonValue.get(json,"block_range",block_range);
			evade_rate				= (int)JsonValue.get(json,"evade_rate",evade_rate);
			overthrow_sc			= (int)JsonValue.get(json,"overthrow_sc",overthrow_sc);
			relottery_orb			= (int)JsonValue.get(json,"relottery_orb",relottery_orb);
			sc_attack_rise_raito	= (float)JsonValue.get(json,"sc_attack_rise_raito",sc_attack_rise_raito);
			orb_attack_rise_raito	= (float)JsonValue.get(json,"orb_attack_rise_raito",orb_attack_rise_raito);
			haste					= (int)JsonValue.get(json,"haste",haste);
			fusion_raito			= (float)JsonValue.get(json,"fusion_raito",fusion_raito);
			gate_create_time		= (float)JsonValue.get(json,"gate_create_time",gate_create_time);
			underground_time		= (float)JsonValue.get(json,"underground_time",underground_time);
			bomb_time				= (float)JsonValue.get(json,"bomb_time",bomb_time);
			jump_range				= (int)JsonValue.get(json,"jump_range",jump_range);
			jump_wait				= (float)JsonValue.get(json,"jump_wait",jump_wait);
			special_attack_id		= (int)JsonValue.get(json,"special_attack_id",special_attack_id);
			reward_time				= (float)JsonValue.get(json,"reward_time",reward_time);
			teleport_wait_time		= (float)JsonValue.get(json,"teleport_wait_time",teleport_wait_time);
			special_attack_count	= (int)JsonValue.get(json,"special_attack_count",special_attack_count);
			attack_interval_square	= (int)JsonValue.get(json,"attack_interval_square",attack_interval_square);
			overthrow_parameter		= (float)JsonValue.get(json,"overthrow_parameter",overthrow_parameter);
			boss_scale				= (float)JsonValue.get(json,"boss_scale",boss_scale);
			physics_invalid			= (int)JsonValue.get(json,"physics_invalid",physics_invalid);
			shock_range				= (float)JsonValue.get(json,"shock_range",shock_range);
			block_invalid			= (int)JsonValue.get(json,"block_invalid",block_invalid);
			hovering_height			= (float)JsonValue.get(json,"hovering_height",hovering_height);

		}

		public string toJson()
		{
			// Writes the raw stored fields, not the scaled getters, so block_range 250 goes out as
			// 250 and a load followed by a save keeps the same units. The key set matches
			// loadJson.
			System.Text.StringBuilder s = new System.Text.StringBuilder();
			s.Append("{");
			s.Append( JsonValue.encode("type",type));
			s.Append(",");
			s.Append( JsonValue.encode("put_position",put_position));
			s.Append(",");
			s.Append( JsonValue.encode("explain",explain));
			s.Append(",");
			s.Append( JsonValue.encode("block_num",block_num));
			s.Append(",");
			s.Append( JsonValue.encode("move_type",move_type));
			s.Append(",");
			s.Append( JsonValue.encode("block_range",block_range));
			s.Append(",");
			s.Append( JsonValue.encode("evade_rate",evade_rate));
			s.Append(",");
			s.Append( JsonValue.encode("overthrow_sc",overthrow_sc));
			s.Append(",");
			s.Append( JsonValue.encode("relottery_orb",relottery_orb));
			s.Append(",");
			s.Append( JsonValue.encode("sc_attack_rise_raito",sc_attack_rise_raito));
			s.Append(",");
			s.Append( JsonValue.encode("orb_attack_rise_raito",orb_attack_rise_raito));
			s.Append(",");
			s.Append( JsonValue.encode("haste",haste));
			s.Append(",");
			s.Append( JsonValue.encode("fusion_raito",fusion_raito));
			s.Append(",");
			s.Append( JsonValue.encode("gate_create_time",gate_create_time));
			s.Append(",");
			s.Append( JsonValue.encode("underground_time",underground_time));
			s.Append(",");
			s.Append( JsonValue.encode("bomb_time",bomb_time));
			s.Append(",");
			s.Append( JsonValue.encode("jump_range",jump_range));
			s.Append(",");
			s.Append( JsonValue.encode("jump_wait",jump_wait));
			s.Append(",");
			s.Append( JsonValue.encode("special_attack_id",special_attack_id));
			s.Append(",");
			s.Append( JsonValue.encode("reward_time",reward_time));
			s.Append(",");
			s.Append( JsonValue.encode("teleport_wait_time",teleport_wait_time));
			s.Append(",");
			s.Append( JsonValue.encode("special_attack_count",special_attack_count));
			s.Append(",");
			s.Append( JsonValue.encode("attack_interval_square",attack_interval_square));
			s.Append(",");
			s.Append( JsonValue.encode("overthrow_parameter",overthrow_parameter));
			s.Append(",");
			s.Append( JsonValue.encode("boss_scale",boss_scale));
			s.Append(",");
			s.Append( JsonValue.encode("physics_invalid",physics_invalid));
			s.Append(",");
			s.Append( JsonValue.encode("shock_range",shock_range));
			s.Append(",");
			s.Append( JsonValue.encode("block_invalid",block_invalid));
			s.Append(",");
			s.Append( JsonValue.encode("hovering_height",hovering_height));
			s.Append("}");
			
			return s.ToString();
		}

		internal string Json
		{
			get{ return toJson(); }
		}
		#endregion
	}
}
