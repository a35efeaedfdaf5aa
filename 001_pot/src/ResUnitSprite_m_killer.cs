/*
 * Defines one unit's sprite animations as static data only. Each animation is an array of
 * Anim.SPRITE_KEYFRAME entries, each pairing a time with a sprite frame index, plus a duration
 * field. All of them are gathered into the public _animSet array. No methods run here: everything
 * is static field initialization, which C# performs in textual order, so every array and duration
 * above is set before _animSet is built.
 */
using UnityEngine;

public class ResUnitSprite_m_killer
{
    #region ANIMS
	
	/// <summary>
	/// Frame times are compile-time constants substituted into the keyframe arrays. In every array
	/// below, keyframe times ascend and stay below that animation's duration.
	/// </summary>
	const float ANIM_FRAME_0		= 0.0f;

	const float ANIM_FRAME_1		= 0.5f;

	const float ANIM_FRAME_2		= 0.8f;

	const float ANIM_FRAME_3		= 1.0f;


	/// <summary>
	/// Holds a single keyframe, frame 0 at time 0, so there is no second frame to switch to within
	/// its 0.5 duration.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] PICK_ANIM	= {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 0),
	};
    static float PICK_ANIM_DURALATION = 0.5f;

	/// <summary>
	/// The stand sets switch between two frames halfway through a 1.0 duration. STAND_R shows frame
	/// 1 from 0.0 and frame 2 from 0.5, and STAND_L uses frames 3 and 4 the same way.
	/// </summary>
	const float ANIM_FRAME_STAND_0	= 0.0f;
	
	const float ANIM_FRAME_STAND_1	= 0.5f;

	const float ANIM_FRAME_STAND_2	= 1.0f;

	static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM	= {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 2),
	};
    static float STAND_R_ANIM_DURALATION = 1.0f;

	static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM	= {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 4),
	};
    static float STAND_L_ANIM_DURALATION = 1.0f;

	/// <summary>
	/// Uses the same 0.0/0.5 timing as the plain stand sets but with frames 47-50. There are only R
	/// and L variants, matching the plain stand sets.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM	= {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 47),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 48),
	};
	static float STAND_DMG_R_ANIM_DURALATION = 1.0f;
	
	static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM	= {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 49),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 50),
	};
	static float STAND_DMG_L_ANIM_DURALATION = 1.0f;


	const float ANIM_FRAME_MOV_RATE	= 1.0f;
	
	const float ANIM_FRAME_MOV_0	= 0.0f;
	
	const float ANIM_FRAME_MOV_1	= 0.2f;
	
	const float ANIM_FRAME_MOV_2	= 0.4f;


	/// <summary>
	/// There are four walk directions (F, L, U, R), each a consecutive frame pair starting at 5: F
	/// 5-6, L 7-8, U 9-10, R 11-12. Keyframes at 0.0 and 0.2 split each 0.4 cycle into equal
	/// halves.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM	= {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 6),
	};
    static float WALK_F_ANIM_DURALATION = 0.4f;
	
	static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM	= {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 7),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 8),
	};
    static float WALK_L_ANIM_DURALATION = 0.4f;
	
	static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM	= {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 9),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 10),
	};
    static float WALK_U_ANIM_DURALATION = 0.4f;
	
	static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM	= {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 11),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 12),
	};
    static float WALK_R_ANIM_DURALATION = 0.4f;


	/// <summary>
	/// There are eight attack directions, each using three consecutive frames. They start at 13 and
	/// step by 3: F 13-15, LD 16-18, L 19-21, LU 22-24, U 25-27, RU 28-30, R 31-33, RD 34-36. The
	/// first keyframe is at 0.06, not 0.0, and the last sits at 0.16, leaving 0.14 of the 0.3
	/// duration after it.
	/// </summary>
	const float ANIM_FRAME_ATK_0	= 0.06f;
	
	const float ANIM_FRAME_ATK_1	= 0.08f;

	const float ANIM_FRAME_ATK_2	= 0.16f;

	const float ANIM_FRAME_ATK_3	= 0.3f;
	
	/// <summary>
	/// EVENT_RISE_ATTACK is attached only to the third keyframe. All eight attack sets share
	/// ANIM_FRAME_ATK_2, so changing that constant moves the event keyframe in every direction at
	/// once.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM	= {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 13),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 14),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 15, Anim.EVENT_TYPE.EVENT_RISE_ATTACK),
	};
    static float ATACK_F_ANIM_DURALATION = 0.3f;
	
	static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM	= {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 16),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 17),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 18, Anim.EVENT_TYPE.EVENT_RISE_ATTACK),
    };
    static float ATACK_LD_ANIM_DURALATION = 0.3f;

	static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM	= {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 19),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 20),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 21, Anim.EVENT_TYPE.EVENT_RISE_ATTACK),
    };
    static float ATACK_L_ANIM_DURALATION = 0.3f;
	
	static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM	= {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 22),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 23),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 24, Anim.EVENT_TYPE.EVENT_RISE_ATTACK),
	};
    static float ATACK_LU_ANIM_DURALATION = 0.3f;
	
	static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM	= {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 25),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 26),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 27, Anim.EVENT_TYPE.EVENT_RISE_ATTACK),
	};
    static float ATACK_U_ANIM_DURALATION = 0.3f;
	
	static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM	= {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 28),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 29),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 30, Anim.EVENT_TYPE.EVENT_RISE_ATTACK),
	};
    static float ATACK_RU_ANIM_DURALATION = 0.3f;
	
	static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM	= {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 31),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 32),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 33, Anim.EVENT_TYPE.EVENT_RISE_ATTACK),
	};
    static float ATACK_R_ANIM_DURALATION = 0.3f;
	
	static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM	= {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 34),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 35),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 36, Anim.EVENT_TYPE.EVENT_RISE_ATTACK),
    };
    static float ATACK_RD_ANIM_DURALATION = 0.3f;

	/// <summary>
	/// Each attack-stand set reuses the first and last frame of the matching attack direction,
	/// skipping the middle one (F: 13 and 15, not 14). The two frames sit at 0.0 and 0.5 of a 1.0
	/// duration. Renumbering attack frames must be mirrored here.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 13),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 15),
    };
    static float ASTAND_F_ANIM_DURALATION = 1.0f;

	static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 16),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 18),
    };
    static float ASTAND_LD_ANIM_DURALATION = 1.0f;

	static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 19),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 21),
    };
    static float ASTAND_L_ANIM_DURALATION = 1.0f;

	static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 22),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 24),
    };
    static float ASTAND_LU_ANIM_DURALATION = 1.0f;

	static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 25),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 27),
    };
    static float ASTAND_U_ANIM_DURALATION = 1.0f;

	static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 28),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 30),
    };
    static float ASTAND_RU_ANIM_DURALATION = 1.0f;

	static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 31),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 33),
    };
    static float ASTAND_R_ANIM_DURALATION = 1.0f;

	static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 34),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 36),
    };
    static float ASTAND_RD_ANIM_DURALATION = 1.0f;

	/// <summary>
	/// Damage uses a single frame per side, 37 for R and 38 for L, held for 0.5.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 37),
    };
    static float DAMAGE_R_ANIM_DURALATION = 0.5f;

	static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 38),
    };
    static float DAMAGE_L_ANIM_DURALATION = 0.5f;
	
	/// <summary>
	/// Death has 18 keyframes showing frames 0-17 in 0.1 steps.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] DEAD_ANIM	= {
		new Anim.SPRITE_KEYFRAME(0.0f, 0),
		new Anim.SPRITE_KEYFRAME(0.1f, 1),
		new Anim.SPRITE_KEYFRAME(0.2f, 2),
		new Anim.SPRITE_KEYFRAME(0.3f, 3),
		new Anim.SPRITE_KEYFRAME(0.4f, 4),
		new Anim.SPRITE_KEYFRAME(0.5f, 5),
		new Anim.SPRITE_KEYFRAME(0.6f, 6),
		new Anim.SPRITE_KEYFRAME(0.7f, 7),
		new Anim.SPRITE_KEYFRAME(0.8f, 8),
		new Anim.SPRITE_KEYFRAME(0.9f, 9),
		new Anim.SPRITE_KEYFRAME(1.0f, 10),
		new Anim.SPRITE_KEYFRAME(1.1f, 11),
		new Anim.SPRITE_KEYFRAME(1.2f, 12),
		new Anim.SPRITE_KEYFRAME(1.3f, 13),
		new Anim.SPRITE_KEYFRAME(1.4f, 14),
		new Anim.SPRITE_KEYFRAME(1.5f, 15),
		new Anim.SPRITE_KEYFRAME(1.6f, 16),
		new Anim.SPRITE_KEYFRAME(1.7f, 17),
	};
	/// <summary>
	/// At 1.8, the final keyframe at 1.7 gets the same 0.1 span as the others. Appending a frame
	/// keeps that spacing only if this duration also grows by 0.1.
	/// </summary>
	static float DEAD_ANIM_DURALATION = 1.8f;

	/// <summary>
	/// The first 16 keyframes step about 1/30 apart through frames 5, 3, 7, 22, 9, 28, 11, 1,
	/// running that cycle twice from 0.0 to 0.5. Next comes frame 5 at 0.5333, whose extra 0.25f
	/// argument is interpreted by Anim.SPRITE_KEYFRAME. Frames 13, 14 and 15 follow, and the
	/// sequence ends on frame 5 at 1.0.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] WIN_ANIM	= {
		new Anim.SPRITE_KEYFRAME(0.0f, 5),
		new Anim.SPRITE_KEYFRAME(0.033333335f, 3),
		new Anim.SPRITE_KEYFRAME(0.06666667f, 7),
		new Anim.SPRITE_KEYFRAME(0.10000001f, 22),
		new Anim.SPRITE_KEYFRAME(0.13333334f, 9),
		new Anim.SPRITE_KEYFRAME(0.16666667f, 28),
		new Anim.SPRITE_KEYFRAME(0.20000002f, 11),
		new Anim.SPRITE_KEYFRAME(0.23333335f, 1),
		new Anim.SPRITE_KEYFRAME(0.26666668f, 5),
		new Anim.SPRITE_KEYFRAME(0.3f, 3),
		new Anim.SPRITE_KEYFRAME(0.33333334f, 7),
		new Anim.SPRITE_KEYFRAME(0.36666667f, 22),
		new Anim.SPRITE_KEYFRAME(0.40000004f, 9),
		new Anim.SPRITE_KEYFRAME(0.43333337f, 28),
		new Anim.SPRITE_KEYFRAME(0.4666667f, 11),
		new Anim.SPRITE_KEYFRAME(0.5f, 1),
		new Anim.SPRITE_KEYFRAME(0.53333336f, 5, 0.25f),
		new Anim.SPRITE_KEYFRAME(0.6333334f, 5),
		new Anim.SPRITE_KEYFRAME(0.73333335f, 13),
		new Anim.SPRITE_KEYFRAME(0.9333334f, 14),
		new Anim.SPRITE_KEYFRAME(0.9666667f, 15),
		new Anim.SPRITE_KEYFRAME(1.0f, 5),
	};
	/// <summary>
	/// The last keyframe is at 1.0, so the final frame 5 covers the remaining 1.0 of this 2.0
	/// duration.
	/// </summary>
	static float WIN_ANIM_DURALATION = 2.0f;
	
	/// <summary>
	/// Steps about 1/30 apart through frames taken from the attack sets (15, 13, 16, 20, 23, 30,
	/// 33, 36). It then shows frame 5 at 0.2667 and again at 0.3, the second with the 0.25f
	/// argument. It ends on frame 15 at 0.3667, leaving about 0.13 of the 0.5 duration.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] SKIL_ANIM	= {
		new Anim.SPRITE_KEYFRAME(0.0f, 15),
		new Anim.SPRITE_KEYFRAME(0.033333335f, 13),
		new Anim.SPRITE_KEYFRAME(0.06666667f, 16),
		new Anim.SPRITE_KEYFRAME(0.10000001f, 20),
		new Anim.SPRITE_KEYFRAME(0.13333334f, 23),
		new Anim.SPRITE_KEYFRAME(0.16666667f, 30),
		new Anim.SPRITE_KEYFRAME(0.20000002f, 33),
		new Anim.SPRITE_KEYFRAME(0.23333335f, 36),
		new Anim.SPRITE_KEYFRAME(0.26666668f, 5),
		new Anim.SPRITE_KEYFRAME(0.3f, 5, 0.25f),
		new Anim.SPRITE_KEYFRAME(0.36666667f, 15),
	};
	static float SKIL_ANIM_DURALATION = 0.5f;
	#endregion
	
	/// <summary>
	/// An entry's position is its index: 0 PICK, 1-2 STAND R/L, 3-4 STAND_DMG R/L, 5-8 WALK
	/// F/L/U/R, 9-16 ATACK F/LD/L/LU/U/RU/R/RD, 17-18 DAMAGE R/L, 19 DEAD, 20 WIN, 21 SKIL, 22-29
	/// ASTAND in attack order. Inserting or reordering shifts every later index. The flag is true
	/// for the pick, stand, stand-damage, walk and attack-stand sets and false for the others. This
	/// field must stay below all the arrays, since moving it up would build entries from null
	/// arrays and zero durations. Durations are passed as float values, so reassigning a duration
	/// field afterwards does not change an entry already built.
	/// </summary>
	public static Anim.SPRITE_ANIMATION[] _animSet = {
		new Anim.SPRITE_ANIMATION(PICK_ANIM, PICK_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(STAND_R_ANIM, STAND_R_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(STAND_L_ANIM, STAND_L_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(STAND_DMG_R_ANIM, STAND_DMG_R_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(STAND_DMG_L_ANIM, STAND_DMG_L_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(WALK_F_ANIM, WALK_F_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(WALK_L_ANIM, WALK_L_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(WALK_U_ANIM, WALK_U_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(WALK_R_ANIM, WALK_R_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ATACK_F_ANIM, ATACK_F_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ATACK_LD_ANIM, ATACK_LD_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ATACK_L_ANIM, ATACK_L_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ATACK_LU_ANIM, ATACK_LU_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ATACK_U_ANIM, ATACK_U_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ATACK_RU_ANIM, ATACK_RU_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ATACK_R_ANIM, ATACK_R_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ATACK_RD_ANIM, ATACK_RD_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(DAMAGE_R_ANIM, DAMAGE_R_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(DAMAGE_L_ANIM, DAMAGE_L_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(DEAD_ANIM, DEAD_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(WIN_ANIM, WIN_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(SKIL_ANIM, SKIL_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION(ASTAND_F_ANIM, ASTAND_F_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(ASTAND_LD_ANIM, ASTAND_LD_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(ASTAND_L_ANIM, ASTAND_L_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(ASTAND_LU_ANIM, ASTAND_LU_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(ASTAND_U_ANIM, ASTAND_U_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(ASTAND_RU_ANIM, ASTAND_RU_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(ASTAND_R_ANIM, ASTAND_R_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(ASTAND_RD_ANIM, ASTAND_RD_ANIM_DURALATION, true),
	};
}
