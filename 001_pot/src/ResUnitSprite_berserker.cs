/*
 * Holds the static animation tables for one unit's sprites, built once when the class is first
 * used. Each table is a Anim.SPRITE_KEYFRAME array of keys, each a time, an integer sprite index
 * and sometimes a third argument, paired with a duration float. _animSet wraps every pair in an
 * Anim.SPRITE_ANIMATION with a loop flag. That array is the only public member, so any use of
 * these tables goes through it. The timing constants are shared, so a change to one shifts every
 * table that uses it.
 */
using UnityEngine;

public class ResUnitSprite_berserker {
    private const float  ANIM_FRAME_0    = 0.0f / 1.0f;
    private const float  ANIM_FRAME_1    = 0.5f / 1.0f;
    private const float  ANIM_FRAME_2    = 0.8f / 1.0f;
    private const float  ANIM_FRAME_3    = 1.0f / 1.0f;
    
    /// <summary>
    /// Stand keys fall at 0 and 0.5, and STAND_2 serves as the cycle length, so each of the two
    /// stand sprites takes half of a 1.0 cycle.
    /// </summary>
    private const float  ANIM_FRAME_STAND_0    = 0.0f / 1.0f;
    private const float  ANIM_FRAME_STAND_1    = 0.5f / 1.0f;
    private const float  ANIM_FRAME_STAND_2    = 1.0f / 1.0f;
    /// <summary>
    /// Multiplier on the stand, damaged-stand, attack-stand and walk durations, but not on their
    /// key times. At 1.0 it leaves them unchanged. A rate under 0.5 would push the second key of
    /// those tables to or past the end of the cycle: for walk, 0.4 × 0.4 = 0.16, below the 0.2 key.
    /// </summary>
    private const float  ANIM_FRAME_MOV_RATE   = 1.0f / 1.0f;
    
    /// <summary>
    /// Walk keys sit at 0 and 0.2 and MOV_2 = 0.4 is the walk duration, so each walk sprite gets
    /// half the cycle. MOV_0 also serves as the lone key time for the pick and damage tables and
    /// the first dead key.
    /// </summary>
    private const float  ANIM_FRAME_MOV_0      = 0.0f / 1.0f;
    private const float  ANIM_FRAME_MOV_1      = 0.2f / 1.0f;
    private const float  ANIM_FRAME_MOV_2      = 0.4f / 1.0f;
    
    /// <summary>
    /// Attack keys sit at 0.06, 0.08 and 0.16, and ATK_3 = 0.3 is the full length. That gives gaps
    /// of 0.02 and 0.08, then 0.14 from the last key to the end. The first key is not at 0, so the
    /// first 0.06 has no key of its own.
    /// </summary>
    private const float ANIM_FRAME_ATK_0 = 0.06f;
    private const float ANIM_FRAME_ATK_1 = 0.08f;
    private const float ANIM_FRAME_ATK_2 = 0.16f;
    private const float ANIM_FRAME_ATK_3 = 0.3f;

    //---------------------------------
    // ePICK
    private static Anim.SPRITE_KEYFRAME[] PICK_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 0)
    };
    
    /// <summary>
    /// One key at time 0 with sprite index 0, over 0.5. _animSet marks it as looping.
    /// </summary>
    private static float    PICK_ANIM_DURALATION= 0.5f;
    //---------------------------------
    // eSTAND 우
    private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 2)
    };
    
    /// <summary>
    /// 1.0 × 1.0 = 1.0, so sprites 1 and 2 alternate every 0.5.
    /// </summary>
    private static float    STAND_R_ANIM_DURALATION= ANIM_FRAME_STAND_2 * ANIM_FRAME_MOV_RATE;
    //---------------------------------
    // eSTAND 좌 
    private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 4)
    };
    
    /// <summary>
    /// Same timing as the right-facing stand; only the sprite indices, 3 and 4, differ.
    /// </summary>
    private static float STAND_L_ANIM_DURALATION= ANIM_FRAME_STAND_2 * ANIM_FRAME_MOV_RATE;
    

    //---------------------------------
    // iDSTAND 우 
    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 47),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 48)
    };    
    /// <summary>
    /// The damaged stand copies the plain stand timing exactly, swapping in sprite pairs 47/48
    /// (right) and 49/50 (left). A timing change to one stand set is not carried to the other
    /// unless it is made through the shared constants.
    /// </summary>
    private static float    STAND_DMG_R_ANIM_DURALATION= ANIM_FRAME_STAND_2 * ANIM_FRAME_MOV_RATE;
    //---------------------------------
    // iDSTAND 좌 
    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 49),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 50)
    };        
    /// <summary>
    /// With this field the left/right pairs of the plain and damaged stands all resolve to the same
    /// 1.0 duration.
    /// </summary>
    private static float STAND_DMG_L_ANIM_DURALATION= ANIM_FRAME_STAND_2 * ANIM_FRAME_MOV_RATE;
    //--------------------------------------------------------------------
    // eWALK 정면
    private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 6)
    };
    
    
    /// <summary>
    /// 0.4 × 1.0 = 0.4, so sprites 5 and 6 each hold for 0.2. Walking has only front, left, up and
    /// right tables, using pairs 5-6, 7-8, 9-10 and 11-12 in that order.
    /// </summary>
    private static float    WALK_F_ANIM_DURALATION= ANIM_FRAME_MOV_2 *  ANIM_FRAME_MOV_RATE;
    //---------------------------------
    // eWALK 좌
    private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 7),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 8)
    };
    
    
    /// <summary>
    /// Left walk uses 7 and 8 on the same 0.4 cycle.
    /// </summary>
    private static float    WALK_L_ANIM_DURALATION= ANIM_FRAME_MOV_2 * ANIM_FRAME_MOV_RATE;
    //---------------------------------
    // eWALK 상
    private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 9),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 10)
    };
    
    
    /// <summary>
    /// Up walk uses 9 and 10.
    /// </summary>
    private static float    WALK_U_ANIM_DURALATION= ANIM_FRAME_MOV_2 * ANIM_FRAME_MOV_RATE;
    //---------------------------------
    // eWALK 우
    private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 11),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 12)
    };
    
    
    /// <summary>
    /// Right walk uses 11 and 12, the last walk pair before the attack sprites start at 13.
    /// </summary>
    private static float    WALK_R_ANIM_DURALATION= ANIM_FRAME_MOV_2 * ANIM_FRAME_MOV_RATE;
    //---------------------------------
    // eACTAK 정면 13>14>15
    private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 13),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 14),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 15,	1)
    };
    
    
    /// <summary>
    /// Front attack steps through 13, 14, 15 and ends at 0.3. Only the last key of each attack
    /// table carries the extra argument 1. _animSet marks every attack as not looping.
    /// </summary>
    private static float    ATACK_F_ANIM_DURALATION= ANIM_FRAME_ATK_3;	
    //---------------------------------
    // eACTAK 좌하 16>17>18
    private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 16),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 17),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 18,	1)
    };
    
    /// <summary>
    /// Down-left attack uses 16-18, continuing the numbering right after the front attack.
    /// </summary>
    private static float    ATACK_LD_ANIM_DURALATION= ANIM_FRAME_ATK_3;
    //---------------------------------
    // eACTAK 좌 19>20>21
    private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 19),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 20),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 21,	1)
    };
    
    /// <summary>
    /// Left attack uses 19-21.
    /// </summary>
    private static float    ATACK_L_ANIM_DURALATION= ANIM_FRAME_ATK_3;	
    //---------------------------------
    // eACTAK 좌상 22>23>24
    private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 22),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 23),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 24,	1)
    };
    
    /// <summary>
    /// Up-left attack uses 22-24.
    /// </summary>
    private static float    ATACK_LU_ANIM_DURALATION= ANIM_FRAME_ATK_3;
    //---------------------------------
    // eACTAK 상 
    private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 25),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 26),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 27,	1)
    };
    
    /// <summary>
    /// Up attack uses 25-27.
    /// </summary>
    private static float    ATACK_U_ANIM_DURALATION= ANIM_FRAME_ATK_3;
    //---------------------------------
    // eACTAK 우상
    private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 28),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 29),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 30,	1)
    };
    
    
    /// <summary>
    /// Up-right attack uses 28-30.
    /// </summary>
    private static float    ATACK_RU_ANIM_DURALATION= ANIM_FRAME_ATK_3;
    //---------------------------------
    // eACTAK 우
    private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 31),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 32),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 33,	1)
    };
    
    
    /// <summary>
    /// Right attack uses 31-33.
    /// </summary>
    private static float    ATACK_R_ANIM_DURALATION= ANIM_FRAME_ATK_3;
    //---------------------------------
    // eACTAK 우하
    private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 34),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 35),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 36,	1)
    };
    
    
    /// <summary>
    /// Down-right attack uses 34-36. The eight attack triplets thus cover indices 13 through 36
    /// with no gaps, three per direction.
    /// </summary>
    private static float    ATACK_RD_ANIM_DURALATION= ANIM_FRAME_ATK_3;
    //---------------------------------
    // eASTAND 정면 13, 15 
    private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 13),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 15)
    };
    
    /// <summary>
    /// The attack-stand tables reuse the first and third sprite of the matching attack triplet,
    /// here 13 and 15, on the stand timing of 0 and 0.5 over 1.0. Renumbering an attack triplet
    /// means updating its attack-stand pair as well.
    /// </summary>
    private static float    ASTAND_F_ANIM_DURALATION= ANIM_FRAME_STAND_2 * ANIM_FRAME_MOV_RATE;
    //---------------------------------
    // eASTAND 左下 16, 18
    private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 16),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 18)
    };
    
    
    /// <summary>
    /// Down-left pair 16 and 18, taken from attack triplet 16-18.
    /// </summary>
    private static float    ASTAND_LD_ANIM_DURALATION= ANIM_FRAME_STAND_2 * ANIM_FRAME_MOV_RATE;
    //---------------------------------
    // eASTAND 左 19, 21
    private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 19),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 21)
    };
    
    
    private static float    ASTAND_L_ANIM_DURALATION= ANIM_FRAME_STAND_2 * ANIM_FRAME_MOV_RATE;
    //---------------------------------
    // eASTAND 左上 22, 24
    private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 22),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 24)
    };
    
    
    /// <summary>
    /// Up-left pair 22 and 24.
    /// </summary>
    private static float    ASTAND_LU_ANIM_DURALATION= ANIM_FRAME_STAND_2 * ANIM_FRAME_MOV_RATE;
    //---------------------------------
    // eASTAND 上 25, 27
    private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 25),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 27)
    };
    
    
    private static float    ASTAND_U_ANIM_DURALATION= ANIM_FRAME_STAND_2 * ANIM_FRAME_MOV_RATE;
    //---------------------------------
    // eASTAND 右上 28, 30
    private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 28),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 30)
    };
    
    
    /// <summary>
    /// Up-right pair 28 and 30.
    /// </summary>
    private static float    ASTAND_RU_ANIM_DURALATION= ANIM_FRAME_STAND_2 * ANIM_FRAME_MOV_RATE;
    //---------------------------------
    // eASTAND 右 31, 33
    private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 31),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 33)
    };
    
    
    private static float    ASTAND_R_ANIM_DURALATION= ANIM_FRAME_STAND_2 * ANIM_FRAME_MOV_RATE;
    //---------------------------------
    // eASTAND 右下 34, 36
    private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 34),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 36)
    };
    
    
    /// <summary>
    /// Down-right pair 34 and 36, the last of the eight attack-stand tables.
    /// </summary>
    private static float    ASTAND_RD_ANIM_DURALATION= ANIM_FRAME_STAND_2 * ANIM_FRAME_MOV_RATE;
    //---------------------------------
    // eDAMAGE 우측 37
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 37)
    };
    
    
    /// <summary>
    /// A single key showing sprite 37 for 0.5. It does not loop in _animSet.
    /// </summary>
    private static float    DAMAGE_R_ANIM_DURALATION= 0.5f;
    
    // 좌측
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 38)
    };
    
    
    /// <summary>
    /// Left-facing counterpart, using sprite 38 for the same 0.5.
    /// </summary>
    private static float    DAMAGE_L_ANIM_DURALATION= 0.5f;
    
    //---------------------------------
    // eDEAD 0 ~ 17
    private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 0),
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
        new Anim.SPRITE_KEYFRAME(1.7f, 17)
    };
    
    
    /// <summary>
    /// Eighteen keys 0.1 apart show sprites 0 through 17 in order. The last key sits at 1.7, and a
    /// 1.8 duration gives sprite 17 the same 0.1 as the others. Adding a key needs the duration
    /// raised by 0.1 to keep that spacing.
    /// </summary>
    private static float    DEAD_ANIM_DURALATION= 1.8f;	
    //---------------------------------
    // eWIN
    private static Anim.SPRITE_KEYFRAME[] WIN_ANIM = new Anim.SPRITE_KEYFRAME[]{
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

        new Anim.SPRITE_KEYFRAME(0.53333336f, 5,0.25f),
        new Anim.SPRITE_KEYFRAME(0.6333334f, 5),

        new Anim.SPRITE_KEYFRAME(0.73333335f, 13),
        new Anim.SPRITE_KEYFRAME(0.9333334f, 14),
        new Anim.SPRITE_KEYFRAME(0.9666667f, 15),
        new Anim.SPRITE_KEYFRAME(1.0f, 5)

    };
    
    
    /// <summary>
    /// Keys step by 1/30 (0.0333…). The sequence 5, 3, 7, 22, 9, 28, 11, 1 plays twice, up to 0.5.
    /// Then 5 comes at 0.5333 with a third argument of 0.25 and again at 0.6333, followed by 13 at
    /// 0.7333, 14, 15, and 5 at 1.0. With a 2.0 duration, that final key spans 1.0 to 2.0, half the
    /// clip.
    /// </summary>
    private static float WIN_ANIM_DURALATION= 2.0f;	
    
    // eSKIL
    private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(0.0f, 15),
        new Anim.SPRITE_KEYFRAME(0.033333335f, 13),
        new Anim.SPRITE_KEYFRAME(0.06666667f, 16),
        new Anim.SPRITE_KEYFRAME(0.10000001f, 20),

        new Anim.SPRITE_KEYFRAME(0.13333334f, 23),
        new Anim.SPRITE_KEYFRAME(0.16666667f, 30),
        new Anim.SPRITE_KEYFRAME(0.20000002f, 33),
        new Anim.SPRITE_KEYFRAME(0.23333335f, 36),

        new Anim.SPRITE_KEYFRAME(0.26666668f, 5),
        new Anim.SPRITE_KEYFRAME(0.3f, 5,0.25f),

        new Anim.SPRITE_KEYFRAME(0.36666667f, 15)

    };
    
    
    /// <summary>
    /// Sprites 15, 13, 16, 20, 23, 30, 33 and 36 come one per 1/30 until 0.2333. Then 5 follows at
    /// 0.2667 and again at 0.3 with a third argument of 0.25. Sprite 15 follows at 0.3667 and runs
    /// to the 0.5 end.
    /// </summary>
    private static float SKIL_ANIM_DURALATION= 0.5f;
    
    
    
    /// <summary>
    /// Static field initializers run in textual order, so this array must stay below every table
    /// and duration it reads. Declared above them, it would capture null arrays and zero durations.
    /// Positions: 0 pick; 1-2 stand R/L; 3-4 damaged stand R/L; 5-8 walk F/L/U/R; 9-16 attack F,
    /// LD, L, LU, U, RU, R, RD; 17-18 damage R/L; 19 dead; 20 win; 21 skill; 22-29 attack-stand in
    /// the attack's direction order. Inserting or reordering entries moves every later index, which
    /// breaks any lookup by position.
    /// </summary>
    public static Anim.SPRITE_ANIMATION[] _animSet =new Anim.SPRITE_ANIMATION[]{
        new Anim.SPRITE_ANIMATION(PICK_ANIM,PICK_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(STAND_R_ANIM,STAND_R_ANIM_DURALATION,true),  //STAND_R
        new Anim.SPRITE_ANIMATION(STAND_L_ANIM,STAND_L_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(STAND_DMG_R_ANIM,STAND_DMG_R_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(STAND_DMG_L_ANIM,STAND_DMG_L_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(WALK_F_ANIM,WALK_F_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(WALK_L_ANIM,WALK_L_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(WALK_U_ANIM,WALK_U_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(WALK_R_ANIM,WALK_R_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(ATACK_F_ANIM,ATACK_F_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION(ATACK_LD_ANIM,ATACK_LD_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION(ATACK_L_ANIM,ATACK_L_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION(ATACK_LU_ANIM,ATACK_LU_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION(ATACK_U_ANIM,ATACK_U_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION(ATACK_RU_ANIM,ATACK_RU_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION(ATACK_R_ANIM,ATACK_R_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION(ATACK_RD_ANIM,ATACK_RD_ANIM_DURALATION,false),
        
        new Anim.SPRITE_ANIMATION(DAMAGE_R_ANIM,DAMAGE_R_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION(DAMAGE_L_ANIM,DAMAGE_L_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION(DEAD_ANIM,DEAD_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION(WIN_ANIM,WIN_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION(SKIL_ANIM,SKIL_ANIM_DURALATION,false),
        
        new Anim.SPRITE_ANIMATION(ASTAND_F_ANIM,ASTAND_F_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(ASTAND_LD_ANIM,ASTAND_LD_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(ASTAND_L_ANIM,ASTAND_L_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(ASTAND_LU_ANIM,ASTAND_LU_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(ASTAND_U_ANIM,ASTAND_U_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(ASTAND_RU_ANIM,ASTAND_RU_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(ASTAND_R_ANIM,ASTAND_R_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(ASTAND_RD_ANIM,ASTAND_RD_ANIM_DURALATION,true),
    };

}
