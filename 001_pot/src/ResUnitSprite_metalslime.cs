/*
 * Defines the static sprite-animation table for one unit type: an enum of sprite pattern indices,
 * keyframe arrays that map times in seconds to those indices, and a duration for each clip. Each
 * keyframe array is paired with its duration and a boolean flag in _animSet, the only public
 * member, where an entry's position in the array is its clip index. Walk and attack clips share
 * pattern indices 0–15, diagonal attacks reuse the side-facing attack frames, and damage poses sit
 * at 16–19. Static fields initialize in textual order, so every clip array and duration must stay
 * declared above _animSet.
 */
using UnityEngine;

public class ResUnitSprite_metalslime {
	// アニメ進捗度(規定フレーム/規定秒数)

	// 定数
	// アニメーション順番
	private enum PAT{
		/// <summary>
		/// Values are sprite pattern indices, and C# allows repeated values, so STAND_0, MOVE_D_0
		/// and ATTACK_D_0 are all 0. A name here labels a pose; it does not reserve a distinct
		/// slot.
		/// </summary>
		STAND_0 = 0,

		/// <summary>
		/// Four direction blocks of four frames each, giving index = block × 4 + frame, with down =
		/// 0, up = 1, right = 2 and left = 3; e.g. MOVE_R_2 = 2 × 4 + 2 = 10.
		/// </summary>
		MOVE_D_0 = 0,
		MOVE_D_1,
		MOVE_D_2,
		MOVE_D_3,
		MOVE_U_0,
		MOVE_U_1,
		MOVE_U_2,
		MOVE_U_3,
		MOVE_R_0,
		MOVE_R_1,
		MOVE_R_2,
		MOVE_R_3,
		MOVE_L_0,
		MOVE_L_1,
		MOVE_L_2,
		MOVE_L_3,

		/// <summary>
		/// Restarting at 0 makes every ATTACK_x_n equal the MOVE_x_n of the same direction and
		/// frame, so attack clips draw the same pattern numbers as walk clips, e.g. ATTACK_L_1 =
		/// MOVE_L_1 = 13.
		/// </summary>
		ATTACK_D_0 = 0,
		ATTACK_D_1,
		ATTACK_D_2,
		ATTACK_D_3,
		ATTACK_U_0,
		ATTACK_U_1,
		ATTACK_U_2,
		ATTACK_U_3,
		ATTACK_R_0,
		ATTACK_R_1,
		ATTACK_R_2,
		ATTACK_R_3,
		ATTACK_L_0,
		ATTACK_L_1,
		ATTACK_L_2,
		ATTACK_L_3,
		/// <summary>
		/// Diagonals get no indices of their own: resetting to 8 makes ATTACK_RU_0..3 equal 8–11,
		/// and the groups below do the same, with RD on 8–11 and LU and LD on 12–15.
		/// </summary>
		ATTACK_RU_0 = 8, //ATTACK_R and same
		ATTACK_RU_1,
		ATTACK_RU_2,
		ATTACK_RU_3,
		ATTACK_RD_0 = 8, //ATTACK_R and same
		ATTACK_RD_1,
		ATTACK_RD_2,
		ATTACK_RD_3,
		ATTACK_LU_0 = 12, //ATTACK_L and same
		ATTACK_LU_1,
		ATTACK_LU_2,
		ATTACK_LU_3,
		ATTACK_LD_0 = 12, //ATTACK_L and same
		ATTACK_LD_1,
		ATTACK_LD_2,
		ATTACK_LD_3,

		/// <summary>
		/// The damage poses take one index per direction after the 16 shared move/attack indices,
		/// so D, U, R, L are 16, 17, 18, 19.
		/// </summary>
		DAMAGE_D = 16,
		DAMAGE_U = 17,
		DAMAGE_R = 18,
		DAMAGE_L = 19,
	};


	//---------------------------------------------------------------------------
	// ANIM
	// アニメータからシーン中の秒数位置を入れると対応のスプライトに切り替えてもらえる
	//---------------------------------------------------------------------------

	//--ANIM--

	//フレーム毎
	private const float ANIM_FRAME_0		= 0.0f;
	/// <summary>
	/// ANIM_FRAME_1 (0.5) is the duration of the pick, damage and skill clips, and ANIM_FRAME_3
	/// added to itself gives the 2.0 win duration.
	/// </summary>
	private const float ANIM_FRAME_1		= 0.5f;
	private const float ANIM_FRAME_2		= 0.8f;
	private const float ANIM_FRAME_3		= 1.0f;
	
	/// <summary>
	/// Used by the attack-standing clips: the first pose starts at 0.00, the second at 0.50, and
	/// STAND_2 (1.00) is the whole clip length, so each pose is held half a second.
	/// </summary>
	private const float ANIM_FRAME_STAND_0		= 0.00f;
	private const float ANIM_FRAME_STAND_1		= 0.50f;
	private const float ANIM_FRAME_STAND_2		= 1.00f;
		
	/// <summary>
	/// Multiplies the walk and attack durations but not their keyframe times. At 1 it changes
	/// nothing; at 2 a walk clip would last 0.8 while its last keyframe still starts at 0.3,
	/// leaving that frame on screen for 0.5.
	/// </summary>
	private const float ANIM_FRAME_MOV_RATE = 1f;
	/// <summary>
	/// Walk keyframes start 0.1 apart; MOV_4 is not a keyframe time but the end point used for the
	/// walk durations.
	/// </summary>
	private const float ANIM_FRAME_MOV_0	= 0.0f;
	private const float ANIM_FRAME_MOV_1	= 0.1f;
	private const float ANIM_FRAME_MOV_2	= 0.2f;
	private const float ANIM_FRAME_MOV_3	= 0.3f;
	private const float ANIM_FRAME_MOV_4	= 0.4f;
	
	/// <summary>
	/// Attack keyframes use ATK_0 to ATK_3, while the attack durations come from ATK2_5, whose 0.40
	/// equals ATK_4.
	/// </summary>
	private const float ANIM_FRAME_ATK_0	= 0.0f;
	private const float ANIM_FRAME_ATK_1	= 0.1f;
	private const float ANIM_FRAME_ATK_2	= 0.2f;
	private const float ANIM_FRAME_ATK_3	= 0.3f;
	private const float ANIM_FRAME_ATK_4	= 0.4f;

	private const float ANIM_FRAME_ATK2_0	= 0.00f;
	private const float ANIM_FRAME_ATK2_1	= 0.08f;
	private const float ANIM_FRAME_ATK2_2	= 0.16f;
	private const float ANIM_FRAME_ATK2_3	= 0.24f;
	private const float ANIM_FRAME_ATK2_4	= 0.32f;
	private const float ANIM_FRAME_ATK2_5	= 0.40f;
	
	//アニメキーフレーム
	// pich
	private static  Anim.SPRITE_KEYFRAME[] PICK_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),
	};
	/// <summary>
	/// The pick clip is the single STAND_0 pattern held for ANIM_FRAME_1, i.e. 0.5.
	/// </summary>
	private static  float PICK_ANIM_DURALATION = ANIM_FRAME_1;
	
	//アニメキーフレーム
	// 待機
	private static  Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),
	};

	/// <summary>
	/// The right and left standing clips are identical: both show pattern 0 for 1 second, since
	/// STAND_0 is the only standing pattern.
	/// </summary>
	private static  float STAND_R_ANIM_DURALATION = 1;

	//アニメキーフレーム
	// 待機
	private static  Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),
	};
	private static  float STAND_L_ANIM_DURALATION = 1;
	/// <summary>
	/// The damaged-stand clips show DAMAGE_R (18) or DAMAGE_L (19) for 1 second with the flag true
	/// in _animSet; DAMAGE_R_ANIM and DAMAGE_L_ANIM below use the same patterns for 0.5 with the
	/// flag false.
	/// </summary>
	private static  Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.DAMAGE_R),
	};
	private static  float STAND_DMG_R_ANIM_DURALATION = 1;
	private static  Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.DAMAGE_L),
	};
	private static  float STAND_DMG_L_ANIM_DURALATION = 1;
	
	//アニメキーフレーム
	//徒歩
	private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_D_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_D_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_D_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_D_3),
	};
	/// <summary>
	/// Walk cycle: keyframes at 0, 0.1, 0.2 and 0.3 with a duration of 1 × 0.4 = 0.4, so each of
	/// the four frames covers 0.1 of the cycle.
	/// </summary>
	private static  float WALK_F_ANIM_DURALATION = ANIM_FRAME_MOV_RATE * ANIM_FRAME_MOV_4;

	/// <summary>
	/// The walk clips are declared down (F), left, up, right, and take that order in _animSet as
	/// indices 5–8, which differs from the D, U, R, L block order in PAT.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_L_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_L_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_L_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_L_3),
	};
	private static  float WALK_L_ANIM_DURALATION = ANIM_FRAME_MOV_RATE * ANIM_FRAME_MOV_4;

	private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_U_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_U_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_U_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_U_3),
	};
	private static  float WALK_U_ANIM_DURALATION = ANIM_FRAME_MOV_RATE * ANIM_FRAME_MOV_4;

	private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_R_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_R_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_R_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_R_3),
	};
	private static  float WALK_R_ANIM_DURALATION = ANIM_FRAME_MOV_RATE * ANIM_FRAME_MOV_4;

	//アニメキーフレーム
	//攻撃
	private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_D_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_D_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_D_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_D_3, 1),
	};
	/// <summary>
	/// Attack clips have four keyframes 0.1 apart and a duration of 1 × 0.40 = 0.4. Only the last
	/// keyframe of each attack passes a third argument, 1, whose effect is defined by
	/// Anim.SPRITE_KEYFRAME.
	/// </summary>
	private static  float ATACK_F_ANIM_DURALATION = ANIM_FRAME_MOV_RATE * ANIM_FRAME_ATK2_5;

	/// <summary>
	/// The eight attack clips run around the compass as F, LD, L, LU, U, RU, R, RD, which is also
	/// their order in _animSet as indices 9–16.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_LD_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_LD_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_LD_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_LD_3, 1),
	};
	/// <summary>
	/// Through the ATTACK_LD alias this clip draws patterns 12–15, the same frames as ATACK_L_ANIM
	/// below.
	/// </summary>
	private static  float ATACK_LD_ANIM_DURALATION = ANIM_FRAME_MOV_RATE * ANIM_FRAME_ATK2_5;

	private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_L_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_L_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_L_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_L_3, 1),
	};
	private static  float ATACK_L_ANIM_DURALATION = ANIM_FRAME_MOV_RATE * ANIM_FRAME_ATK2_5;

	private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_LU_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_LU_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_LU_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_LU_3, 1),
	};
	private static  float ATACK_LU_ANIM_DURALATION = ANIM_FRAME_MOV_RATE * ANIM_FRAME_ATK2_5;

	private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_U_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_U_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_U_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_U_3, 1),
	};
	private static  float ATACK_U_ANIM_DURALATION = ANIM_FRAME_MOV_RATE * ANIM_FRAME_ATK2_5;

	private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_RU_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RU_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_RU_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_RU_3, 1),
	};
	/// <summary>
	/// Right-up and right-down both resolve to patterns 8–11, the same frames as ATACK_R_ANIM.
	/// </summary>
	private static  float ATACK_RU_ANIM_DURALATION = ANIM_FRAME_MOV_RATE * ANIM_FRAME_ATK2_5;

	private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_R_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_R_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_R_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_R_3, 1),
	};
	private static  float ATACK_R_ANIM_DURALATION = ANIM_FRAME_MOV_RATE * ANIM_FRAME_ATK2_5;

	private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_RD_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RD_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_RD_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_RD_3, 1),
	};
	private static  float ATACK_RD_ANIM_DURALATION = ANIM_FRAME_MOV_RATE * ANIM_FRAME_ATK2_5;
		
	//アニメキーフレーム
	// 攻撃での待機
	private static  Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_D_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_D_3),
	};
	/// <summary>
	/// Attack-standing alternates between a direction's first and last attack frame: ATTACK_D_0 (0)
	/// from 0.0 to 0.5, then ATTACK_D_3 (3) for the rest of the 1.0 clip.
	/// </summary>
	private static  float ASTAND_F_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	//アニメキーフレーム
	// 攻撃での待機
	private static  Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_LD_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_LD_3),
	};
	/// <summary>
	/// Uses patterns 12 and 15, matching ASTAND_L_ANIM, just as ASTAND_LU_ANIM below does.
	/// </summary>
	private static  float ASTAND_LD_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	//アニメキーフレーム
	// 攻撃での待機
	private static  Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_L_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_L_3),
	};
	private static  float ASTAND_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;
		
	//アニメキーフレーム
	// 攻撃での待機
	private static  Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_LU_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_LU_3),
	};
	private static  float ASTAND_LU_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	//アニメキーフレーム
	// 攻撃での待機
	private static  Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_U_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_U_3),
	};
	private static  float ASTAND_U_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	//アニメキーフレーム
	// 攻撃での待機
	private static  Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_RU_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_RU_3),
	};
	/// <summary>
	/// Right-up and right-down attack-standing both show patterns 8 and 11, as ASTAND_R_ANIM does.
	/// </summary>
	private static  float ASTAND_RU_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	//アニメキーフレーム
	// 攻撃での待機
	private static  Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_R_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_R_3),
	};
	private static  float ASTAND_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	//アニメキーフレーム
	// 攻撃での待機
	private static  Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_RD_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_RD_3),
	};
	private static  float ASTAND_RD_ANIM_DURALATION = ANIM_FRAME_STAND_2;
	
	// ダメージ
	private static  Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.DAMAGE_R),
	};
	/// <summary>
	/// The damage clips show the same patterns as the damaged-stand clips but last only 0.5.
	/// </summary>
	private static  float DAMAGE_R_ANIM_DURALATION = ANIM_FRAME_1;
	// ダメージ
	private static  Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.DAMAGE_L),
	};
	private static  float DAMAGE_L_ANIM_DURALATION = ANIM_FRAME_1;
	// 死亡
	private static  Anim.SPRITE_KEYFRAME[] DEAD_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),
	};
	/// <summary>
	/// Death holds pattern 0 for 1.2, a literal rather than one of the frame constants.
	/// </summary>
	private static  float DEAD_ANIM_DURALATION = 1.2f;

	// 勝利
	private static  Anim.SPRITE_KEYFRAME[] WIN_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),
	};
	/// <summary>
	/// 1.0 + 1.0 gives a 2.0 win clip on pattern 0.
	/// </summary>
	private static  float WIN_ANIM_DURALATION = ANIM_FRAME_3 + ANIM_FRAME_3;

	private static  Anim.SPRITE_KEYFRAME[] SKIL_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),
	};
	/// <summary>
	/// The skill clip shows pattern 0 for 0.5. _animSet below must stay after all clips: static
	/// fields initialize in textual order, so if the table were moved above, it would be built from
	/// null arrays and zero durations. Its 30 entries are indexed by position: 0 pick, 1–2 stand,
	/// 3–4 damaged stand, 5–8 walk, 9–16 attack, 17–18 damage, 19 death, 20 win, 21 skill, 22–29
	/// attack-standing. Inserting an entry shifts every later index. The third argument is true for
	/// the stand, walk and attack-standing entries and false for the rest.
	/// </summary>
	private static  float SKIL_ANIM_DURALATION = ANIM_FRAME_1;
	
	// アニメーション情報
	public static Anim.SPRITE_ANIMATION[] _animSet = 
	{
		new Anim.SPRITE_ANIMATION(PICK_ANIM				, PICK_ANIM_DURALATION			, true), // 待機
		new Anim.SPRITE_ANIMATION(STAND_R_ANIM			, STAND_R_ANIM_DURALATION		, true), // 待機
		new Anim.SPRITE_ANIMATION(STAND_L_ANIM			, STAND_L_ANIM_DURALATION		, true), // 待機
		new Anim.SPRITE_ANIMATION(STAND_DMG_R_ANIM		, STAND_DMG_R_ANIM_DURALATION	, true), // 待機
		new Anim.SPRITE_ANIMATION(STAND_DMG_L_ANIM		, STAND_DMG_L_ANIM_DURALATION	, true), // 待機
		new Anim.SPRITE_ANIMATION(WALK_F_ANIM			, WALK_F_ANIM_DURALATION		, true), // 歩行下
		new Anim.SPRITE_ANIMATION(WALK_L_ANIM			, WALK_L_ANIM_DURALATION		, true), // 歩行左
		new Anim.SPRITE_ANIMATION(WALK_U_ANIM			, WALK_U_ANIM_DURALATION		, true), // 歩行上
		new Anim.SPRITE_ANIMATION(WALK_R_ANIM			, WALK_R_ANIM_DURALATION		, true), // 歩行右
		new Anim.SPRITE_ANIMATION(ATACK_F_ANIM			, ATACK_F_ANIM_DURALATION		, false), // 攻撃下
		new Anim.SPRITE_ANIMATION(ATACK_LD_ANIM			, ATACK_LD_ANIM_DURALATION		, false), // 攻撃左下
		new Anim.SPRITE_ANIMATION(ATACK_L_ANIM			, ATACK_L_ANIM_DURALATION		, false), // 攻撃左
		new Anim.SPRITE_ANIMATION(ATACK_LU_ANIM			, ATACK_LU_ANIM_DURALATION		, false), // 攻撃左上
		new Anim.SPRITE_ANIMATION(ATACK_U_ANIM			, ATACK_U_ANIM_DURALATION		, false), // 攻撃上
		new Anim.SPRITE_ANIMATION(ATACK_RU_ANIM			, ATACK_RU_ANIM_DURALATION		, false), // 攻撃右上
		new Anim.SPRITE_ANIMATION(ATACK_R_ANIM			, ATACK_R_ANIM_DURALATION		, false), // 攻撃右
		new Anim.SPRITE_ANIMATION(ATACK_RD_ANIM			, ATACK_RD_ANIM_DURALATION		, false), // 攻撃右下
		new Anim.SPRITE_ANIMATION(DAMAGE_R_ANIM			, DAMAGE_R_ANIM_DURALATION		, false), // ダメージ
		new Anim.SPRITE_ANIMATION(DAMAGE_L_ANIM			, DAMAGE_L_ANIM_DURALATION		, false), // ダメージ
		new Anim.SPRITE_ANIMATION(DEAD_ANIM				, DEAD_ANIM_DURALATION			, false), // 死亡
		new Anim.SPRITE_ANIMATION(WIN_ANIM				, WIN_ANIM_DURALATION			, false), // 勝利
		new Anim.SPRITE_ANIMATION(SKIL_ANIM				, SKIL_ANIM_DURALATION			, false), // スキル
		new Anim.SPRITE_ANIMATION(ASTAND_F_ANIM			, ASTAND_F_ANIM_DURALATION		, true), // 攻撃待機、下
		new Anim.SPRITE_ANIMATION(ASTAND_LD_ANIM		, ASTAND_LD_ANIM_DURALATION		, true), // 攻撃待機、左下
		new Anim.SPRITE_ANIMATION(ASTAND_L_ANIM			, ASTAND_L_ANIM_DURALATION		, true), // 攻撃待機、左
		new Anim.SPRITE_ANIMATION(ASTAND_LU_ANIM		, ASTAND_LU_ANIM_DURALATION		, true), // 攻撃待機、左上
		new Anim.SPRITE_ANIMATION(ASTAND_U_ANIM			, ASTAND_U_ANIM_DURALATION		, true), // 攻撃待機、上
		new Anim.SPRITE_ANIMATION(ASTAND_RU_ANIM		, ASTAND_RU_ANIM_DURALATION		, true), // 攻撃待機、右上
		new Anim.SPRITE_ANIMATION(ASTAND_R_ANIM			, ASTAND_R_ANIM_DURALATION		, true), // 攻撃待機、右
		new Anim.SPRITE_ANIMATION(ASTAND_RD_ANIM		, ASTAND_RD_ANIM_DURALATION		, true), // 攻撃待機、右下
	};
}
