/*
 * Defines the static sprite-animation table for one unit type: keyframe arrays, each pairing a
 * time value with a sprite index, are each matched with a duration field and then packed into the
 * public _animSet array. The only state is static and set once, in field-initializer order, so
 * every constant and keyframe array a field refers to is declared above it. The timing constants
 * are shared, so all stand, walk and attack-stand entries use the same spacing. Consumers get an
 * entry only by its position in _animSet, which makes that array's order part of its contract.
 */
using UnityEngine;

/// <summary>
/// Holds only static fields and no methods, so it is never used through an instance; _animSet is
/// the only member visible outside.
/// </summary>
public class ResUnitSprite_wizard
{
    //애니메이션 frame
    private const float ANIM_FRAME_0 = 0f;
    private const float ANIM_FRAME_1 = 0.5f;
    private const float ANIM_FRAME_2 = 0.8f;
    /// <summary>
    /// Used as the 1.0 time in DEAD_ANIM, so that array can run on in 0.1 steps past 1.0 up to 1.7.
    /// </summary>
    private const float ANIM_FRAME_3 = 1f;

    /// <summary>
    /// Stand timing: two keyframes at 0 and 0.5 within a duration of 1.0 (STAND_2), so the two
    /// sprites are spaced evenly, 0.5 each.
    /// </summary>
    private const float ANIM_FRAME_STAND_0 = 0f;
    /// <summary>
    /// Also used as the whole duration of the single-keyframe PICK and DAMAGE sets, giving them
    /// 0.5.
    /// </summary>
    private const float ANIM_FRAME_STAND_1 = 0.5f;
    private const float ANIM_FRAME_STAND_2 = 1f;

    private const float ANIM_FRAME_MOV_RATE = 1f;
    /// <summary>
    /// Walk timing: keyframes at 0 and 0.2 within a duration of 0.4 (MOV_2), so each walk pair is
    /// spaced 0.2 apart, twice as fast as the stand pair.
    /// </summary>
    private const float ANIM_FRAME_MOV_0 = 0f;
    private const float ANIM_FRAME_MOV_1 = 0.2f;
    private const float ANIM_FRAME_MOV_2 = 0.4f;

    /// <summary>
    /// None of the attack keyframes starts at zero: the first is at 0.06, then 0.08 and 0.154,
    /// giving gaps of 0.02 and 0.074.
    /// </summary>
    private const float ANIM_FRAME_ATK_0 = 0.06f;
    private const float ANIM_FRAME_ATK_1 = 0.08f;
    private const float ANIM_FRAME_ATK_2 = 0.154f;
    /// <summary>
    /// Attack duration; it ends 0.14 after the last keyframe at 0.154, the longest span in the
    /// attack sets.
    /// </summary>
    private const float ANIM_FRAME_ATK_3 = 0.294f;

    //채집 애니메이션
    private static Anim.SPRITE_KEYFRAME[] PICK_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 0),//FRONT
    };
    /// <summary>
    /// A single keyframe showing sprite 0, with the 0.5 stand value used as its duration.
    /// </summary>
    private static float PICK_ANIM_DURALATION = ANIM_FRAME_STAND_1;

    //대기 애니메이션
    private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 2),
    };
    /// <summary>
    /// With keyframes at 0 and 0.5, this 1.0 value spaces sprites 1 and 2 evenly.
    /// </summary>
    private static float STAND_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;
    /// <summary>
    /// Same timing as the right-facing stand, but with sprites 3 and 4.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 4),
    };
    /// <summary>
    /// Kept equal to the right-side duration so both facings use the same timing.
    /// </summary>
    private static float STAND_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// <summary>
    /// The damaged-stand sets use sprites 47 to 50, the highest indexes in this table, with the
    /// same 0/0.5/1.0 stand timing.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 47),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 48),
    };
    /// <summary>
    /// Same 1.0 stand duration as the plain stand sets.
    /// </summary>
    private static float STAND_DMG_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;
    /// <summary>
    /// The left-facing counterpart, using sprites 49 and 50.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 49),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 50),
    };
    /// <summary>
    /// Same stand duration as the right-facing damaged stand.
    /// </summary>
    private static float STAND_DMG_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;


    //이동 애니메이션에서 가로/상/정면 이미지는 CenterY, Height 같이 사용하는다.
    //이동 애니메이션
    private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 6),
    };
    /// <summary>
    /// The walk sets use sprites 5 to 12 in consecutive pairs, in the order front, left, up, right;
    /// this 0.4 covers both 0.2-spaced keyframes.
    /// </summary>
    private static float WALK_F_ANIM_DURALATION = ANIM_FRAME_MOV_2;
    /// <summary>
    /// Left walk, using sprites 7 and 8.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 7),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 8),
    };
    /// <summary>
    /// Same 0.4 walk duration as the other directions.
    /// </summary>
    private static float WALK_L_ANIM_DURALATION = ANIM_FRAME_MOV_2;
    /// <summary>
    /// Upward walk, using sprites 9 and 10.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 9),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 10),
    };
    /// <summary>
    /// Same 0.4 walk duration.
    /// </summary>
    private static float WALK_U_ANIM_DURALATION = ANIM_FRAME_MOV_2;
    /// <summary>
    /// Right walk, using sprites 11 and 12; it is listed last, matching its place after RUN_UP in
    /// _animSet.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 11),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 12),
    };
    /// <summary>
    /// Same 0.4 walk duration.
    /// </summary>
    private static float WALK_R_ANIM_DURALATION = ANIM_FRAME_MOV_2;

    //공격 애니메이션
    private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 13),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 14),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 15, 1),
    };
    /// <summary>
    /// Each attack set is a triple of consecutive sprites from 13 to 36, and its third keyframe
    /// always passes an extra argument of 1, unlike the first two.
    /// </summary>
    private static float ATACK_F_ANIM_DURALATION = ANIM_FRAME_ATK_3;
    /// <summary>
    /// Left-down attack uses sprites 16 to 18; the direction order is F, LD, L, LU, U, RU, R, RD,
    /// which is the same order these sets take in _animSet.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 16),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 17),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 18, 1),
    };
    /// <summary>
    /// Same 0.294 attack duration.
    /// </summary>
    private static float ATACK_LD_ANIM_DURALATION = ANIM_FRAME_ATK_3;
    /// <summary>
    /// Left attack uses sprites 19 to 21.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 19),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 20),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 21, 1),
    };
    /// <summary>
    /// Same 0.294 attack duration.
    /// </summary>
    private static float ATACK_L_ANIM_DURALATION = ANIM_FRAME_ATK_3;
    /// <summary>
    /// Left-up attack uses sprites 22 to 24.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 22),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 23),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 24, 1),
    };
    /// <summary>
    /// Same 0.294 attack duration.
    /// </summary>
    private static float ATACK_LU_ANIM_DURALATION = ANIM_FRAME_ATK_3;
    /// <summary>
    /// Upward attack uses sprites 25 to 27.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 25),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 26),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 27, 1),
    };
    /// <summary>
    /// Same 0.294 attack duration.
    /// </summary>
    private static float ATACK_U_ANIM_DURALATION = ANIM_FRAME_ATK_3;
    /// <summary>
    /// Right-up attack uses sprites 28 to 30.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 28),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 29),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 30, 1),
    };
    /// <summary>
    /// Same 0.294 attack duration.
    /// </summary>
    private static float ATACK_RU_ANIM_DURALATION = ANIM_FRAME_ATK_3;
    /// <summary>
    /// Right attack uses sprites 31 to 33.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 31),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 32),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 33, 1),
    };
    /// <summary>
    /// Same 0.294 attack duration.
    /// </summary>
    private static float ATACK_R_ANIM_DURALATION = ANIM_FRAME_ATK_3;
    /// <summary>
    /// Right-down attack uses sprites 34 to 36, the last triple of the attack range.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 34),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 35),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 36, 1),
    };
    /// <summary>
    /// Same 0.294 attack duration.
    /// </summary>
    private static float ATACK_RD_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    //공격 상태애니메이션
    private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 13),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 15),
    };
    /// <summary>
    /// Each attack-stand set reuses the first and third sprite of the matching attack triple (here
    /// 13 and 15, skipping 14), played with the stand timing of 0, 0.5 and 1.0.
    /// </summary>
    private static float ASTAND_F_ANIM_DURALATION = ANIM_FRAME_STAND_2;
    /// <summary>
    /// Sprites 16 and 18, taken from the left-down attack triple.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 16),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 18),
    };
    /// <summary>
    /// Stand duration of 1.0.
    /// </summary>
    private static float ASTAND_LD_ANIM_DURALATION = ANIM_FRAME_STAND_2;
    /// <summary>
    /// Sprites 19 and 21, from the left attack triple.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 19),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 21),
    };
    /// <summary>
    /// Stand duration of 1.0.
    /// </summary>
    private static float ASTAND_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;
    /// <summary>
    /// Sprites 22 and 24, from the left-up attack triple.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 22),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 24),
    };
    /// <summary>
    /// Stand duration of 1.0.
    /// </summary>
    private static float ASTAND_LU_ANIM_DURALATION = ANIM_FRAME_STAND_2;
    /// <summary>
    /// Sprites 25 and 27, from the upward attack triple.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 25),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 27),
    };
    /// <summary>
    /// Stand duration of 1.0.
    /// </summary>
    private static float ASTAND_U_ANIM_DURALATION = ANIM_FRAME_STAND_2;
    /// <summary>
    /// Sprites 28 and 30, from the right-up attack triple.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 28),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 30),
    };
    /// <summary>
    /// Stand duration of 1.0.
    /// </summary>
    private static float ASTAND_RU_ANIM_DURALATION = ANIM_FRAME_STAND_2;
    /// <summary>
    /// Sprites 31 and 33, from the right attack triple.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 31),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 33),
    };
    /// <summary>
    /// Stand duration of 1.0.
    /// </summary>
    private static float ASTAND_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;
    /// <summary>
    /// Sprites 34 and 36, from the right-down attack triple.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 34),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 36),
    };
    /// <summary>
    /// Stand duration of 1.0, the last of the attack-stand sets.
    /// </summary>
    private static float ASTAND_RD_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    //데미지 애니메이션
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(0f, 37),
    };
    /// <summary>
    /// Damage is a single keyframe (sprite 37 here) at time 0 that lasts for the 0.5 stand value.
    /// </summary>
    private static float DAMAGE_R_ANIM_DURALATION = ANIM_FRAME_STAND_1;

    /// <summary>
    /// The left-side damage counterpart, using sprite 38.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(0f, 38),
    };
    /// <summary>
    /// Same 0.5 duration as the right-side damage.
    /// </summary>
    private static float DAMAGE_L_ANIM_DURALATION = ANIM_FRAME_STAND_1;

    /// <summary>
    /// Eighteen keyframes showing sprites 0 to 17 in order, 0.1 apart from 0 to 1.7; these indexes
    /// overlap those used by the stand, walk and attack sets.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 0),
        new Anim.SPRITE_KEYFRAME(0.1f, 1),
        new Anim.SPRITE_KEYFRAME(0.2f, 2),
        new Anim.SPRITE_KEYFRAME(0.3f, 3),
        new Anim.SPRITE_KEYFRAME(0.4f, 4),
        new Anim.SPRITE_KEYFRAME(0.5f, 5),
        new Anim.SPRITE_KEYFRAME(0.6f, 6),
        new Anim.SPRITE_KEYFRAME(0.7f, 7),
        new Anim.SPRITE_KEYFRAME(0.8f, 8),
        new Anim.SPRITE_KEYFRAME(0.9f, 9),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_3, 10),
        new Anim.SPRITE_KEYFRAME(1.1f, 11),
        new Anim.SPRITE_KEYFRAME(1.2f, 12),
        new Anim.SPRITE_KEYFRAME(1.3f, 13),
        new Anim.SPRITE_KEYFRAME(1.4f, 14),
        new Anim.SPRITE_KEYFRAME(1.5f, 15),
        new Anim.SPRITE_KEYFRAME(1.6f, 16),
        new Anim.SPRITE_KEYFRAME(1.7f, 17),
    };
    /// <summary>
    /// 1.8 ends 0.1 after the last keyframe at 1.7, so the final sprite gets the same 0.1 spacing
    /// as the others.
    /// </summary>
    private static float DEAD_ANIM_DURALATION = 1.8f;

    /// <summary>
    /// The first sixteen keyframes are about one thirtieth apart from 0 to 0.5 and cycle sprites 5,
    /// 3, 7, 22, 9, 28, 11, 1 twice. Then come 0.533 (with an extra 0.25 argument), 0.633, 0.733,
    /// 0.933, 0.967 and 1.0.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WIN_ANIM =
    {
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
    /// At 2.0 this is twice the time of the last keyframe at 1.0, so half the duration comes after
    /// the final sprite 5.
    /// </summary>
    private static float WIN_ANIM_DURALATION = 2.0f;

    /// <summary>
    /// Nine keyframes about one thirtieth apart, from 0 to 0.267, step through sprites taken from
    /// the attack and walk ranges. Then come 0.3 (sprite 5 with an extra 0.25 argument) and 0.367
    /// (back to sprite 15).
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(0f, 15),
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
    /// <summary>
    /// Ends 0.133 after the last keyframe at 0.367.
    /// </summary>
    private static float SKIL_ANIM_DURALATION = 0.5f;


    /// <summary>
    /// Thirty entries, each pairing a keyframe array with its duration and a flag that is true for
    /// pick, stand, walk and attack-stand sets and false for attack, damage, dead, win and skill.
    /// Entries have no key, only their position: 0 pick, 1 to 4 stand, 5 to 8 walk, 9 to 16 attack,
    /// 17 and 18 damage, 19 dead, 20 win, 21 skill, 22 to 29 attack-stand. Inserting or reordering
    /// shifts every later index.
    /// </summary>
    public static Anim.SPRITE_ANIMATION[] _animSet =
    {
        //== ACTOR_ANIM_STAT_NONE                     ==
        //== 대기 : 제자리 //  대기   |  가로        |   - | 제자리 애니메이션( 살랑살랑 or 기지개)
        new Anim.SPRITE_ANIMATION(PICK_ANIM,  PICK_ANIM_DURALATION,   true),

        //== ACTOR_ANIM_STAT_IDLE_RIGHTSIDE           ==
        //== 평소 : 제자리 // 대기    |  가로        |   - | 제자리 애니메이션( 살랑살랑 or 기지개)
        new Anim.SPRITE_ANIMATION(STAND_R_ANIM,  STAND_R_ANIM_DURALATION,   true),

        //== ACTOR_ANIM_STAT_IDLE_LEFTSIDE            ==
        //== 평소 : 제자리 // 대기    |  가로        |  - | 제자리 애니메이션( 살랑살랑 or 기지개)
        new Anim.SPRITE_ANIMATION(STAND_L_ANIM,  STAND_L_ANIM_DURALATION,   true),

        //== ACTOR_ANIM_STAT_DAMAGE_RIGHTSIDE         ==
        //== 데미지 왼쪽/아래/위   //  데미지 | 가로   |  - | DEBUFF 상태
        new Anim.SPRITE_ANIMATION(STAND_DMG_R_ANIM,  STAND_DMG_R_ANIM_DURALATION,   true),

        //== STAND_DMG_L_ANIM_DURALATION              ==
        //== 데미지 왼쪽/아래/위   //  데미지 | 가로   |  - | DEBUFF 상태
        new Anim.SPRITE_ANIMATION(STAND_DMG_L_ANIM,  STAND_DMG_L_ANIM_DURALATION,   true),

        //== ACTOR_ANIM_STAT_RUN_FRONT                ==
        //== 이동 정면  // 대기 | 정면          |  - | 좌우로 휙휙 보여준다.
        new Anim.SPRITE_ANIMATION(WALK_F_ANIM,   WALK_F_ANIM_DURALATION,   true),

        //== ACTOR_ANIM_STAT_RUN_LEFT                 ==
        //== 이동 왼쪽  //  대기 |  가로        |  - | 팔 다리 움직이는하.
        new Anim.SPRITE_ANIMATION(WALK_L_ANIM,   WALK_L_ANIM_DURALATION,   true),

        //== ACTOR_ANIM_STAT_RUN_UP                   ==
        //== 이동 위쪽 //  대기 |  가로        |  - | 팔 다리 움직이는하.
        new Anim.SPRITE_ANIMATION(WALK_U_ANIM,   WALK_U_ANIM_DURALATION,   true),

        //== ACTOR_ANIM_STAT_RUN_RIGHT                ==
        //== 이동 오른쪽//  대기 |  가로        |  - | 팔 다리 움직이는하.
        new Anim.SPRITE_ANIMATION(WALK_R_ANIM,   WALK_R_ANIM_DURALATION,   true),

        //== ACTOR_ANIM_STAT_ATTACK_FRONT             ==
        //== 공격 정면 //   대기 | 정면          |                  | 본신 위치에서 공격
        new Anim.SPRITE_ANIMATION(ATACK_F_ANIM,  ATACK_F_ANIM_DURALATION,   false),

        //== ACTOR_ANIM_STAT_ATTACK_LEFT_DOWN         ==
        //== 공격 왼쪽 서브 최대 sortingOrder //   대기 |  왼쪽        |                  | 본신 위치에서 공격
        new Anim.SPRITE_ANIMATION(ATACK_LD_ANIM, ATACK_LD_ANIM_DURALATION,   false),

        //== ACTOR_ANIM_STAT_ATTACK_LEFT              ==
        //== 공격 왼쪽    //   대기 |  왼쪽        |                  | 본신 위치에서 공격
        new Anim.SPRITE_ANIMATION(ATACK_L_ANIM,  ATACK_L_ANIM_DURALATION,   false),

        //== ACTOR_ANIM_STAT_ATTACK_LEFT_UP           ==
        //== 공격 왼쪽 서브 //   대기 |  왼쪽        |                  | 본신 위치에서 공격
        new Anim.SPRITE_ANIMATION(ATACK_LU_ANIM, ATACK_LU_ANIM_DURALATION,   false),

        //== ACTOR_ANIM_STAT_ATTACK_UP                ==
        //== 공격 위쪽    //   대기 | 정면          |                  | 본신 위치에서 공격
        new Anim.SPRITE_ANIMATION(ATACK_U_ANIM,  ATACK_U_ANIM_DURALATION,   false),

        //== ACTOR_ANIM_STAT_ATTACK_RIGHT_UP          ==
        //== 공격 오른쪽 서브 //  대기 | 오른쪽        |                  | 본신 위치에서 공격
        new Anim.SPRITE_ANIMATION(ATACK_RU_ANIM, ATACK_RU_ANIM_DURALATION,   false),

        //== ACTOR_ANIM_STAT_ATTACK_RIGHT             ==
        //== 공격 오른쪽  //  대기 |  오른쪽        |                  | 본신 위치에서 공격
        new Anim.SPRITE_ANIMATION(ATACK_R_ANIM,  ATACK_R_ANIM_DURALATION,   false),

        //== ACTOR_ANIM_STAT_ATTACK_RIGHT_DOWN        ==
        //== 공격 오른쪽 서브 //  대기 |  오른쪽        |                  | 본신 위치에서 공격
        new Anim.SPRITE_ANIMATION(ATACK_RD_ANIM, ATACK_RD_ANIM_DURALATION,   false),

		//== Wizard Damage 오른쪽/아래/위에서 왔나  // 데미지 |  가로        |  - | DEBUFF 상태
		new Anim.SPRITE_ANIMATION(DAMAGE_R_ANIM, DAMAGE_R_ANIM_DURALATION, false),

		//== Wizard Damage 왼쪽에서 왔나 // 데미지 |  가로        |  - | DEBUFF 상태
		new Anim.SPRITE_ANIMATION(DAMAGE_L_ANIM, DAMAGE_L_ANIM_DURALATION, false),

        //== ACTOR_ANIM_STAT_DEAD                     ==
        //== 죽음 //                                 |  - |  - | DEBUFF 상태
        new Anim.SPRITE_ANIMATION(DEAD_ANIM,     DEAD_ANIM_DURALATION,     false),

        new Anim.SPRITE_ANIMATION(WIN_ANIM, WIN_ANIM_DURALATION, false),

        new Anim.SPRITE_ANIMATION(SKIL_ANIM, SKIL_ANIM_DURALATION, false),
		/*
		 * ==============================================
		 * 보스몬스터의 추가 애니매이션을 추가한다.
		 * ==============================================
		 */
		//== ACTOR_ANIM_STAT_ATTACK_FRONT             ==
		//== 공격 정면 //   대기 | 정면          |                  | 본신 위치에서 공격
		new Anim.SPRITE_ANIMATION(ASTAND_F_ANIM,  ASTAND_F_ANIM_DURALATION,   true),


		//== ACTOR_ANIM_STAT_ATTACK_LEFT_DOWN         ==
		//== 공격 왼쪽 서브 최대 sortingOrder //   대기 |  왼쪽        |                  | 본신 위치에서 공격
		new Anim.SPRITE_ANIMATION(ASTAND_LD_ANIM, ASTAND_LD_ANIM_DURALATION,   true),

		//== ACTOR_ANIM_STAT_ATTACK_LEFT              ==
		//== 공격 왼쪽    //   대기 |  왼쪽        |                  | 본신 위치에서 공격
		new Anim.SPRITE_ANIMATION(ASTAND_L_ANIM,  ASTAND_L_ANIM_DURALATION,   true),

		//== ACTOR_ANIM_STAT_ATTACK_LEFT_UP           ==
		//== 공격 왼쪽 서브 //   대기 |  왼쪽        |                  | 본신 위치에서 공격
		new Anim.SPRITE_ANIMATION(ASTAND_LU_ANIM, ASTAND_LU_ANIM_DURALATION,   true),

		//== ACTOR_ANIM_STAT_ATTACK_UP                ==
		//== 공격 위쪽    //   대기 | 정면          |                  | 본신 위치에서 공격
		new Anim.SPRITE_ANIMATION(ASTAND_U_ANIM,  ASTAND_U_ANIM_DURALATION,   true),


		//== ACTOR_ANIM_STAT_ATTACK_RIGHT_UP          ==
		//== 공격 오른쪽 서브 //  대기 | 오른쪽        |                  | 본신 위치에서 공격
		new Anim.SPRITE_ANIMATION(ASTAND_RU_ANIM, ASTAND_RU_ANIM_DURALATION,   true),

		//== ACTOR_ANIM_STAT_ATTACK_RIGHT             ==
		//== 공격 오른쪽  //  대기 |  오른쪽        |                  | 본신 위치에서 공격
		new Anim.SPRITE_ANIMATION(ASTAND_R_ANIM,  ASTAND_R_ANIM_DURALATION,   true),

		//== ACTOR_ANIM_STAT_ATTACK_RIGHT_DOWN        ==
		//== 공격 오른쪽 서브 //  대기 |  오른쪽        |                  | 본신 위치에서 공격
		new Anim.SPRITE_ANIMATION(ASTAND_RD_ANIM, ASTAND_RD_ANIM_DURALATION,   true),
    };
}
