/*
 * Sprite animation data for one unit type, held entirely in static tables with no methods. Each
 * keyframe array pairs start times with integer sprite indices, and the float that follows each
 * array is that clip's duration. _animSet then bundles every array with its duration and a boolean
 * into one public Anim.SPRITE_ANIMATION array, built once during static initialization. The
 * boolean is true for the stand, walk and ASTAND clips and false for the attack, damage, death,
 * win and skill clips. Callers pick a clip by its position in _animSet, so the entry order there,
 * not the field names, decides which index plays what.
 */
using UnityEngine;

public class ResUnitSprite_thief {
	#region スプライトの差し替え用定義
	/// <summary>
	/// フレーム情報
	/// </summary>
	private const float ANIM_FRAME_0 = 0f;											//	フレーム開始位置
	/// <summary>
	/// ANIM_FRAME_0 and this value are the two keys of every ASTAND table; against their
	/// ANIM_FRAME_MOV_RATE duration of 1, the second sprite begins at the midpoint.
	/// </summary>
	private const float ANIM_FRAME_1 = 1f / 2f;										//	フレーム開始位置
	private const float ANIM_FRAME_2 = 0.8f;										//	フレーム開始位置
	private const float ANIM_FRAME_3 = 1f;											//	フレーム開始位置

	/// <summary>
	/// フレーム情報
	/// </summary>
	private const float ANIM_FRAME_STAND_0 = 0f;									//	フレーム開始位置
	/// <summary>
	/// This is the second key of the STAND and STAND_DMG tables; with a duration of 1, each of the
	/// two sprites takes half the cycle, e.g. in STAND_R_ANIM sprite 1 starts at 0 and sprite 2 at
	/// 0.5.
	/// </summary>
	private const float ANIM_FRAME_STAND_1 = 1f / 2f;								//	フレーム開始位置
	private const float ANIM_FRAME_STAND_2 = 1f;									//	フレーム開始位置

	/// <summary>
	/// The stand, stand-damage and ASTAND tables share this duration, so changing it retimes all of
	/// them at once while their keys stay at 0 and 1/2.
	/// </summary>
	private const float ANIM_FRAME_MOV_RATE = 1f;									//	フレームレート
	private const float ANIM_FRAME_MOV_0 = 0f;										//	フレーム開始位置
	/// <summary>
	/// The walk tables key at 0 and 1/5 (0.2) and use ANIM_FRAME_MOV_2 (0.4) as their duration, so
	/// each of the two walk sprites gets 0.2.
	/// </summary>
	private const float ANIM_FRAME_MOV_1 = 1f / 5f;									//	フレーム開始位置
	private const float ANIM_FRAME_MOV_2 = 0.4f;									//	フレーム開始位置

	/// <summary>
	/// The attack sprites switch at 0.05, 0.084 and 0.12, and ANIM_FRAME_ATK_3 (0.254) is the
	/// attack duration; the third sprite therefore holds for 0.134, longer than the first two
	/// together (0.034 + 0.036 = 0.07). No attack table has a key at 0.
	/// </summary>
	private const float ANIM_FRAME_ATK_0 = 1f / 20f;								//	フレーム開始位置
	private const float ANIM_FRAME_ATK_1 = 0.084f;									//	フレーム開始位置
	private const float ANIM_FRAME_ATK_2 = 0.12f;									//	フレーム開始位置
	private const float ANIM_FRAME_ATK_3 = 0.254f;									//	フレーム開始位置
	#endregion
	/// <summary>
	/// Anims part.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[]		PICK_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_0, 0 ),		// 待機
	};
	/// <summary>
	/// PICK_ANIM holds the single sprite index 0 for its whole 0.5 duration.
	/// </summary>
	private static float						PICK_ANIM_DURALATION= 1f/2;
	
	/// <summary>
	/// The stand sprites run from 1 to 4: R uses 1 and 2, and L uses 3 and 4.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[]		STAND_R_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_STAND_0, 1 ),		// 待機
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_STAND_1, 2 ),		// 待機
	};
	private static float						STAND_R_ANIM_DURALATION= ANIM_FRAME_MOV_RATE;
	private static Anim.SPRITE_KEYFRAME[]		STAND_L_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_STAND_0, 3 ),		// 待機
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_STAND_1, 4 ),		// 待機
	};
	private static float						STAND_L_ANIM_DURALATION= ANIM_FRAME_MOV_RATE;

	/// <summary>
	/// The stand-damage tables take sprites 47 to 50, outside the 1 to 38 range that the other
	/// directional tables here use.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[]		STAND_DMG_R_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_STAND_0, 47 ),		// 待機
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_STAND_1, 48 ),		// 待機
	};
	private static float						STAND_DMG_R_ANIM_DURALATION= ANIM_FRAME_MOV_RATE;
	private static Anim.SPRITE_KEYFRAME[]		STAND_DMG_L_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_STAND_0, 49 ),		// 待機
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_STAND_1, 50 ),		// 待機
	};
	private static float						STAND_DMG_L_ANIM_DURALATION= ANIM_FRAME_MOV_RATE;

	/// <summary>
	/// The walk tables cover four facings, F, L, U and R in that order, with sprites 5 to 12, two
	/// consecutive sprites per facing.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[]		WALK_F_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_MOV_0, 5 ),		//前に移動		向きF
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_MOV_1, 6 ),
	};
	/// <summary>
	/// The walk duration comes from ANIM_FRAME_MOV_2 rather than ANIM_FRAME_MOV_RATE, so a walk
	/// cycle is 0.4 long while a stand cycle is 1.
	/// </summary>
	private static float						WALK_F_ANIM_DURALATION= ANIM_FRAME_MOV_2;
	
	private static Anim.SPRITE_KEYFRAME[]		WALK_L_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_MOV_0, 7 ),		//		向きL
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_MOV_1, 8 ),
	};
	private static float						WALK_L_ANIM_DURALATION= ANIM_FRAME_MOV_2;
	
	private static Anim.SPRITE_KEYFRAME[]		WALK_U_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_MOV_0, 9 ),		//		向きU
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_MOV_1, 10 ),
	};
	private static float						WALK_U_ANIM_DURALATION= ANIM_FRAME_MOV_2;
	
	private static Anim.SPRITE_KEYFRAME[]		WALK_R_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_MOV_0, 11 ),		//		向きR
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_MOV_1, 12 ),
	};
	private static float						WALK_R_ANIM_DURALATION= ANIM_FRAME_MOV_2;
	
	/// <summary>
	/// Each attack table holds three consecutive sprites for one of eight facings, from 13 to 15
	/// for F up to 34 to 36 for RD. Only the last key passes the extra argument 1.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[]		ATACK_F_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_ATK_0, 13 ),		// 攻撃中		向きF
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_ATK_1, 14 ),
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_ATK_2, 15, 1 ),		// 中止
	};
	private static float						ATACK_F_ANIM_DURALATION= ANIM_FRAME_ATK_3 ;

	private static Anim.SPRITE_KEYFRAME[]		ATACK_LD_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_ATK_0, 16 ),		//攻撃中		LD
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_ATK_1, 17 ),
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_ATK_2, 18, 1 ),		//中止
	};
	private static float						ATACK_LD_ANIM_DURALATION= ANIM_FRAME_ATK_3 ;

	private static Anim.SPRITE_KEYFRAME[]		ATACK_L_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_ATK_0, 19 ),		//攻撃中		L
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_ATK_1, 20 ),
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_ATK_2, 21, 1 ),		//中止
	};
	private static float						ATACK_L_ANIM_DURALATION= ANIM_FRAME_ATK_3 ;
	
	private static Anim.SPRITE_KEYFRAME[]		ATACK_LU_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_ATK_0, 22 ),		//攻撃中		LU
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_ATK_1, 23 ),
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_ATK_2, 24, 1 ),		//中止
	};
	private static float						ATACK_LU_ANIM_DURALATION= ANIM_FRAME_ATK_3 ;
	
	private static Anim.SPRITE_KEYFRAME[]		ATACK_U_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_ATK_0, 25 ),		//攻撃中		U
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_ATK_1, 26 ),
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_ATK_2, 27, 1 ),		// 中止
	};
	private static float						ATACK_U_ANIM_DURALATION= ANIM_FRAME_ATK_3 ;

	private static Anim.SPRITE_KEYFRAME[]		ATACK_RU_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_ATK_0, 28 ),		//攻撃中		RU
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_ATK_1, 29 ),
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_ATK_2, 30, 1 ),		//中止
	};
	private static float						ATACK_RU_ANIM_DURALATION= ANIM_FRAME_ATK_3 ;
	
	private static Anim.SPRITE_KEYFRAME[]		ATACK_R_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_ATK_0, 31 ),		//攻撃中		R
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_ATK_1, 32 ),
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_ATK_2, 33, 1 ),		//中止
	};
	private static float						ATACK_R_ANIM_DURALATION= ANIM_FRAME_ATK_3 ;
	private static Anim.SPRITE_KEYFRAME[]		ATACK_RD_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_ATK_0, 34 ),		//攻撃中		RD
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_ATK_1, 35 ),
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_ATK_2, 36, 1 ),		//中止
	};
	private static float						ATACK_RD_ANIM_DURALATION= ANIM_FRAME_ATK_3 ;
	
	//===================================　再生パターン2種　ここから ================================================
	private static Anim.SPRITE_KEYFRAME[]		ASTAND_F_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_0, 13 ),
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_1, 15 ),
	};
	/// <summary>
	/// Like every ASTAND table, ASTAND_F_ANIM pairs the first and third sprites of its ATACK table
	/// (13 and 15) and leaves out the middle one; with this duration of 1 it switches between them
	/// at 0.5.
	/// </summary>
	private static float						ASTAND_F_ANIM_DURALATION= ANIM_FRAME_MOV_RATE ;

	private static Anim.SPRITE_KEYFRAME[]		ASTAND_LD_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_0, 16 ),
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_1, 18 ),
	};
	private static float						ASTAND_LD_ANIM_DURALATION= ANIM_FRAME_MOV_RATE ;

	private static Anim.SPRITE_KEYFRAME[]		ASTAND_L_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_0, 19 ),
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_1, 21 ),
	};
	private static float						ASTAND_L_ANIM_DURALATION= ANIM_FRAME_MOV_RATE ;
	
	private static Anim.SPRITE_KEYFRAME[]		ASTAND_LU_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_0, 22 ),
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_1, 24 ),
	};
	private static float						ASTAND_LU_ANIM_DURALATION= ANIM_FRAME_MOV_RATE ;
	
	private static Anim.SPRITE_KEYFRAME[]		ASTAND_U_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_0, 25 ),
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_1, 27 ),
	};
	private static float						ASTAND_U_ANIM_DURALATION= ANIM_FRAME_MOV_RATE ;

	private static Anim.SPRITE_KEYFRAME[]		ASTAND_RU_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_0, 28 ),
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_1, 30 ),
	};
	private static float						ASTAND_RU_ANIM_DURALATION= ANIM_FRAME_MOV_RATE ;
	
	private static Anim.SPRITE_KEYFRAME[]		ASTAND_R_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_0, 31 ),
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_1, 33 ),
	};
	private static float						ASTAND_R_ANIM_DURALATION= ANIM_FRAME_MOV_RATE ;
	private static Anim.SPRITE_KEYFRAME[]		ASTAND_RD_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_0, 34 ),
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_1, 36 ),
	};
	private static float						ASTAND_RD_ANIM_DURALATION= ANIM_FRAME_MOV_RATE ;
	//===================================　再生パターン2種　ここまで ================================================
	
	private static Anim.SPRITE_KEYFRAME[]		DAMAGE_R_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_0, 37 ),
	};
	/// <summary>
	/// DAMAGE_R_ANIM and DAMAGE_L_ANIM each hold one sprite, 37 and 38 respectively, for 0.5.
	/// </summary>
	private static float						DAMAGE_R_ANIM_DURALATION= 1f/2;
	
	private static Anim.SPRITE_KEYFRAME[]		DAMAGE_L_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( ANIM_FRAME_0, 38 ),
	};
	private static float						DAMAGE_L_ANIM_DURALATION= 1f/2;
 
	private static Anim.SPRITE_KEYFRAME[]		DEAD_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( 0.00f, 0 ),
		new Anim.SPRITE_KEYFRAME ( 0.10f, 1 ),
		new Anim.SPRITE_KEYFRAME ( 0.20f, 2 ),
		new Anim.SPRITE_KEYFRAME ( 0.30f, 3 ),
		new Anim.SPRITE_KEYFRAME ( 0.40f, 4 ),
		new Anim.SPRITE_KEYFRAME ( 0.50f, 5 ),
		new Anim.SPRITE_KEYFRAME ( 0.60f, 6 ),
		new Anim.SPRITE_KEYFRAME ( 0.70f, 7 ),		
		new Anim.SPRITE_KEYFRAME ( 0.70f, 8 ),
		new Anim.SPRITE_KEYFRAME ( 0.90f, 9 ),
		new Anim.SPRITE_KEYFRAME ( 1.00f, 10 ),
		new Anim.SPRITE_KEYFRAME ( 1.10f, 11 ),
		new Anim.SPRITE_KEYFRAME ( 1.20f, 12 ),
		new Anim.SPRITE_KEYFRAME ( 1.30f, 13 ),
		new Anim.SPRITE_KEYFRAME ( 1.40f, 14 ),
		new Anim.SPRITE_KEYFRAME ( 1.50f, 15 ),
		new Anim.SPRITE_KEYFRAME ( 1.60f, 16 ),
		new Anim.SPRITE_KEYFRAME ( 1.70f, 17 ),
	};
	/// <summary>
	/// The last DEAD_ANIM key is at 1.70, so this 1.8 duration gives sprite 17 a final 0.1, the
	/// same spacing most of the earlier keys use.
	/// </summary>
	private static float						DEAD_ANIM_DURALATION= 1.8f;
	
	/// <summary>
	/// The first 16 keys, 1/30 apart, play the sequence 5, 3, 7, 22, 9, 28, 11, 1 twice, mixing
	/// stand, walk and attack sprites of different facings. From 16/30 the clip settles on sprite
	/// 5, carrying the 0.25 argument that SKIL_ANIM's comment ties to delaying the next playback.
	/// It then plays the F attack sprites 13, 14 and 15 before returning to 5 at 1.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[]		WIN_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( 0.00f, 5 ),		//		前を見て
		new Anim.SPRITE_KEYFRAME ( 1f/30f, 3 ),
		new Anim.SPRITE_KEYFRAME ( 2f/30f, 7 ),		//		左下
		new Anim.SPRITE_KEYFRAME ( 3f/30f, 22 ),
		new Anim.SPRITE_KEYFRAME ( 4f/30f, 9 ),
		new Anim.SPRITE_KEYFRAME ( 5f/30f, 28 ),
		new Anim.SPRITE_KEYFRAME ( 6f/30f, 11 ),
		new Anim.SPRITE_KEYFRAME ( 7f/30f, 1 ),
		new Anim.SPRITE_KEYFRAME ( 8f/30f, 5 ),
		new Anim.SPRITE_KEYFRAME ( 9f/30f, 3 ),
		new Anim.SPRITE_KEYFRAME ( 10f/30f, 7 ),		//		左下
		new Anim.SPRITE_KEYFRAME ( 11f/30f, 22 ),
		new Anim.SPRITE_KEYFRAME ( 12f/30f, 9 ),
		new Anim.SPRITE_KEYFRAME ( 13f/30f, 28 ),
		new Anim.SPRITE_KEYFRAME ( 14f/30f, 11 ),
		new Anim.SPRITE_KEYFRAME ( 15f/30f, 1 ),
		new Anim.SPRITE_KEYFRAME ( 16f/30f, 5, 0.25f ),		//		前を見て
		new Anim.SPRITE_KEYFRAME ( 19f/30f, 5 ),
		new Anim.SPRITE_KEYFRAME ( 22f/30f, 13 ),
		new Anim.SPRITE_KEYFRAME ( 28f/30f, 14 ),
		new Anim.SPRITE_KEYFRAME ( 29f/30f, 15 ),
		new Anim.SPRITE_KEYFRAME ( 1f, 5 ),
	};
	private static float						WIN_ANIM_DURALATION= 2f;
	/// <summary>
	/// SKIL_ANIM advances one sprite per 1/30 through attack sprites of several facings (15, 13,
	/// 16, 20, 23, 30, 33, 36) to sprite 5, then keys 5 again at 9/30 with the 0.25 argument. It
	/// ends on 15 from 11/30, so against the 0.5 (15/30) duration that last sprite keeps the final
	/// 4/30.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[]		SKIL_ANIM	= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME ( 00f/30f, 15 ),
		new Anim.SPRITE_KEYFRAME ( 01f/30f, 13 ),
		new Anim.SPRITE_KEYFRAME ( 02f/30f, 16 ),
		new Anim.SPRITE_KEYFRAME ( 03f/30f, 20 ),
		new Anim.SPRITE_KEYFRAME ( 04f/30f, 23 ),
		new Anim.SPRITE_KEYFRAME ( 05f/30f, 30 ),
		new Anim.SPRITE_KEYFRAME ( 06f/30f, 33 ),
		new Anim.SPRITE_KEYFRAME ( 07f/30f, 36 ),
		new Anim.SPRITE_KEYFRAME ( 08f/30f, 5 ),
		new Anim.SPRITE_KEYFRAME ( 09f/30f, 5, 0.25f ),		//	次の再生を遅らせる
		new Anim.SPRITE_KEYFRAME ( 11f/30f, 15 ),
	};
	private static float						SKIL_ANIM_DURALATION= 1f/2;
	/// <summary>
	/// An entry's position in this array is the index callers use: 0 PICK, 1-2 STAND, 3-4
	/// STAND_DMG, 5-8 WALK, 9-16 ATACK from F to RD, 17-18 DAMAGE, 19 DEAD, 20 WIN, 21 SKIL and
	/// 22-29 ASTAND from F to RD, 30 entries in all. Inserting or reordering an entry shifts every
	/// later index. The array is declared after all the tables because C# runs static initializers
	/// in textual order; declared earlier, it would read the arrays as null and the non-const
	/// durations as 0.
	/// </summary>
	public static Anim.SPRITE_ANIMATION[]		_animSet		= new Anim.SPRITE_ANIMATION[] {	// 読み込みIndex↓が記載順になる。
		new Anim.SPRITE_ANIMATION ( PICK_ANIM,		PICK_ANIM_DURALATION,	true ),
		new Anim.SPRITE_ANIMATION ( STAND_R_ANIM,		STAND_R_ANIM_DURALATION,	true ),
		new Anim.SPRITE_ANIMATION ( STAND_L_ANIM,		STAND_L_ANIM_DURALATION,	true ),
		new Anim.SPRITE_ANIMATION ( STAND_DMG_R_ANIM,			STAND_DMG_R_ANIM_DURALATION,	true ),
		new Anim.SPRITE_ANIMATION ( STAND_DMG_L_ANIM,			STAND_DMG_L_ANIM_DURALATION,	true ),
		
									// 移動
		new Anim.SPRITE_ANIMATION ( WALK_F_ANIM,	WALK_F_ANIM_DURALATION,	true ),
		new Anim.SPRITE_ANIMATION ( WALK_L_ANIM,	WALK_L_ANIM_DURALATION,	true ),
		new Anim.SPRITE_ANIMATION ( WALK_U_ANIM,	WALK_U_ANIM_DURALATION,	true ),
		new Anim.SPRITE_ANIMATION ( WALK_R_ANIM,	WALK_R_ANIM_DURALATION,	true ),
									// 攻撃
		new Anim.SPRITE_ANIMATION ( ATACK_F_ANIM,	ATACK_F_ANIM_DURALATION,false ),
		new Anim.SPRITE_ANIMATION ( ATACK_LD_ANIM,	ATACK_LD_ANIM_DURALATION,false ),
		new Anim.SPRITE_ANIMATION ( ATACK_L_ANIM,	ATACK_L_ANIM_DURALATION,false ),
		new Anim.SPRITE_ANIMATION ( ATACK_LU_ANIM,	ATACK_LU_ANIM_DURALATION,false ),
		new Anim.SPRITE_ANIMATION ( ATACK_U_ANIM,	ATACK_U_ANIM_DURALATION,false ),
		new Anim.SPRITE_ANIMATION ( ATACK_RU_ANIM,	ATACK_RU_ANIM_DURALATION,false ),
		new Anim.SPRITE_ANIMATION ( ATACK_R_ANIM,	ATACK_R_ANIM_DURALATION,false ),
		new Anim.SPRITE_ANIMATION ( ATACK_RD_ANIM,	ATACK_RD_ANIM_DURALATION,false ),
		new Anim.SPRITE_ANIMATION ( DAMAGE_R_ANIM,	DAMAGE_R_ANIM_DURALATION,false ),
		new Anim.SPRITE_ANIMATION ( DAMAGE_L_ANIM,	DAMAGE_L_ANIM_DURALATION,false ),
		new Anim.SPRITE_ANIMATION( DEAD_ANIM,			DEAD_ANIM_DURALATION,			false ),	//	しんだ
		
		new Anim.SPRITE_ANIMATION( WIN_ANIM,			WIN_ANIM_DURALATION,			false ),	//	しょうり！
		new Anim.SPRITE_ANIMATION( SKIL_ANIM,			SKIL_ANIM_DURALATION,			false ),
		
		
		//================	ループアニメーション 再生可能なアニメーションセットを作る
		new Anim.SPRITE_ANIMATION ( ASTAND_F_ANIM,	ASTAND_F_ANIM_DURALATION,	true ),
		new Anim.SPRITE_ANIMATION ( ASTAND_LD_ANIM,	ASTAND_LD_ANIM_DURALATION,	true ),
		new Anim.SPRITE_ANIMATION ( ASTAND_L_ANIM,	ASTAND_L_ANIM_DURALATION,	true ),
		new Anim.SPRITE_ANIMATION ( ASTAND_LU_ANIM,	ASTAND_LU_ANIM_DURALATION,	true ),
		new Anim.SPRITE_ANIMATION ( ASTAND_U_ANIM,	ASTAND_U_ANIM_DURALATION,	true ),
		new Anim.SPRITE_ANIMATION ( ASTAND_RU_ANIM,	ASTAND_RU_ANIM_DURALATION,	true ),
		new Anim.SPRITE_ANIMATION ( ASTAND_R_ANIM,	ASTAND_R_ANIM_DURALATION,	true ),
		new Anim.SPRITE_ANIMATION ( ASTAND_RD_ANIM,	ASTAND_RD_ANIM_DURALATION,	true ),
	};
}
