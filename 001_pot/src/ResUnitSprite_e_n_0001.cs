/*
 * Holds the keyframe tables for one unit sprite and gathers them into the public animSet array.
 * Each table is a SPRITE_KEYFRAME array of time and frame-index pairs, some with a third argument,
 * and each is paired with its own duration field. animSet wraps each table and its duration in a
 * SPRITE_ANIMATION along with a boolean flag. Static field initializers run in textual order, so
 * every table and duration field must stay above animSet, which reads them when it is built.
 */
using static Anim;

public class ResUnitSprite_e_n_0001
{
    /// <summary>
    /// Keyframe times reused across tables. ANIM_FRAME_0 starts every table that uses it, and
    /// ANIM_FRAME_1 puts the second key of each two-key stand table halfway through its duration of
    /// 1.
    /// </summary>
    const float ANIM_FRAME_0 = 0f;
    const float ANIM_FRAME_1 = 0.5f;
    const float ANIM_FRAME_2 = 0.8f;
    const float ANIM_FRAME_3 = 1f;

    const float ANIM_FRAME_STAND_0 = 0.0f;
    const float ANIM_FRAME_STAND_1 = 0.5f;
    const float ANIM_FRAME_STAND_2 = 1f;

    const float ANIM_FRAME_MOV_0 = 0.0f;
    const float ANIM_FRAME_MOV_1 = 0.2f;
    const float ANIM_FRAME_MOV_2 = 0.4f;

    /// <summary>
    /// ANIM_FRAME_ATK_1 and ANIM_FRAME_ATK_2 give the second and third key times of every attack
    /// table.
    /// </summary>
    const float ANIM_FRAME_ATK_0 = 0f;
    const float ANIM_FRAME_ATK_1 = 0.1f;
    const float ANIM_FRAME_ATK_2 = 0.3f;
    const float ANIM_FRAME_ATK_3 = 0.4f;

    /// <summary>
    /// A single key at time 0 naming frame index 0. With only one key, no other frame index is
    /// reachable during its 0.5 duration.
    /// </summary>
    static SPRITE_KEYFRAME[] PICK_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(ANIM_FRAME_0, 0),
    };
    static float PICK_ANIM_DURALATION = 0.5f;

    /// <summary>
    /// The right and left stand tables use frame pairs 1–2 and 3–4. Their keys at 0 and 0.5 over a
    /// duration of 1 split the cycle into equal halves.
    /// </summary>
    static SPRITE_KEYFRAME[] STAND_R_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(ANIM_FRAME_0, 1),
        new SPRITE_KEYFRAME(ANIM_FRAME_1, 2),
    };
    static float STAND_R_ANIM_DURALATION = 1;

    static SPRITE_KEYFRAME[] STAND_L_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(ANIM_FRAME_0, 3),
        new SPRITE_KEYFRAME(ANIM_FRAME_1, 4),
    };
    static float STAND_L_ANIM_DURALATION = 1;

    /// <summary>
    /// The damaged stand variants keep the plain stand timing but use frames 47–48 and 49–50, the
    /// highest indices in this class.
    /// </summary>
    static SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(ANIM_FRAME_0, 47),
        new SPRITE_KEYFRAME(ANIM_FRAME_1, 48),
    };
    static float STAND_DMG_R_ANIM_DURALATION = 1;

    static SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(ANIM_FRAME_0, 49),
        new SPRITE_KEYFRAME(ANIM_FRAME_1, 50),
    };
    static float STAND_DMG_L_ANIM_DURALATION = 1;

    /// <summary>
    /// One walk table serves every walk slot. It holds frames 5 to 12 keyed 0.1 apart, so key k
    /// sits at time 0.1·k and names frame 5+k. For example, key 3 is at 0.3 with frame 8.
    /// </summary>
    static SPRITE_KEYFRAME[] WALK_ALL_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(ANIM_FRAME_0, 5),
        new SPRITE_KEYFRAME(0.1f, 6),
        new SPRITE_KEYFRAME(0.2f, 7),
        new SPRITE_KEYFRAME(0.3f, 8),
        new SPRITE_KEYFRAME(0.4f, 9),
        new SPRITE_KEYFRAME(0.5f, 10),
        new SPRITE_KEYFRAME(0.6f, 11),
        new SPRITE_KEYFRAME(0.7f, 12),
    };
    /// <summary>
    /// 0.8 is one 0.1 step past the last key at 0.7, so the final gap matches the spacing between
    /// keys.
    /// </summary>
    static float WALK_ALL_ANIM_DURALATION = 0.8f;

    /// <summary>
    /// Each attack table takes three consecutive frames starting at 13 + 3·d, where d runs 0 to 7
    /// in the order F, LD, L, LU, U, RU, R, RD. For example, ATACK_R has d = 6 and gives 31, 32,
    /// 33. In each attack table only the last key carries the extra argument 1.
    /// </summary>
    static SPRITE_KEYFRAME[] ATACK_F_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(ANIM_FRAME_0, 13),
        new SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 14),
        new SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 15, 1),
    };
    /// <summary>
    /// With keys at 0, 0.1 and 0.3 and a duration of 0.4, the gaps between successive key times and
    /// the end are 0.1, 0.2 and 0.1. The other attack tables share this timing.
    /// </summary>
    static float ATACK_F_ANIM_DURALATION = 0.4f;

    static SPRITE_KEYFRAME[] ATACK_LD_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(ANIM_FRAME_0, 16),
        new SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 17),
        new SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 18, 1),
    };
    static float ATACK_LD_ANIM_DURALATION = 0.4f;

    static SPRITE_KEYFRAME[] ATACK_L_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(ANIM_FRAME_0, 19),
        new SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 20),
        new SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 21, 1),
    };
    static float ATACK_L_ANIM_DURALATION = 0.4f;

    static SPRITE_KEYFRAME[] ATACK_LU_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(ANIM_FRAME_0, 22),
        new SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 23),
        new SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 24, 1),
    };
    static float ATACK_LU_ANIM_DURALATION = 0.4f;

    static SPRITE_KEYFRAME[] ATACK_U_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(ANIM_FRAME_0, 25),
        new SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 26),
        new SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 27, 1),
    };
    static float ATACK_U_ANIM_DURALATION = 0.4f;

    static SPRITE_KEYFRAME[] ATACK_RU_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(ANIM_FRAME_0, 28),
        new SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 29),
        new SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 30, 1),
    };
    static float ATACK_RU_ANIM_DURALATION = 0.4f;

    static SPRITE_KEYFRAME[] ATACK_R_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(ANIM_FRAME_0, 31),
        new SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 32),
        new SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 33, 1),
    };
    static float ATACK_R_ANIM_DURALATION = 0.4f;

    static SPRITE_KEYFRAME[] ATACK_RD_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(ANIM_FRAME_0, 34),
        new SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 35),
        new SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 36, 1),
    };
    static float ATACK_RD_ANIM_DURALATION = 0.4f;

    /// <summary>
    /// The attack-stand tables reuse the first and last frame of the matching attack table and skip
    /// the middle one. For example, ASTAND_F alternates 13 and 15 out of ATACK_F's 13, 14, 15, with
    /// keys at 0 and 0.5 over 1.0.
    /// </summary>
    static SPRITE_KEYFRAME[] ASTAND_F_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(ANIM_FRAME_0, 13),
        new SPRITE_KEYFRAME(ANIM_FRAME_1, 15),
    };
    static float ASTAND_F_ANIM_DURALATION = 1.0f;

    static SPRITE_KEYFRAME[] ASTAND_LD_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(ANIM_FRAME_0, 16),
        new SPRITE_KEYFRAME(ANIM_FRAME_1, 18),
    };
    static float ASTAND_LD_ANIM_DURALATION = 1.0f;

    static SPRITE_KEYFRAME[] ASTAND_L_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(ANIM_FRAME_0, 19),
        new SPRITE_KEYFRAME(ANIM_FRAME_1, 21),
    };
    static float ASTAND_L_ANIM_DURALATION = 1.0f;

    static SPRITE_KEYFRAME[] ASTAND_LU_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(ANIM_FRAME_0, 22),
        new SPRITE_KEYFRAME(ANIM_FRAME_1, 24),
    };
    static float ASTAND_LU_ANIM_DURALATION = 1.0f;

    static SPRITE_KEYFRAME[] ASTAND_U_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(ANIM_FRAME_0, 25),
        new SPRITE_KEYFRAME(ANIM_FRAME_1, 27),
    };
    static float ASTAND_U_ANIM_DURALATION = 1.0f;

    static SPRITE_KEYFRAME[] ASTAND_RU_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(ANIM_FRAME_0, 28),
        new SPRITE_KEYFRAME(ANIM_FRAME_1, 30),
    };
    static float ASTAND_RU_ANIM_DURALATION = 1.0f;

    static SPRITE_KEYFRAME[] ASTAND_R_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(ANIM_FRAME_0, 31),
        new SPRITE_KEYFRAME(ANIM_FRAME_1, 33),
    };
    static float ASTAND_R_ANIM_DURALATION = 1.0f;

    static SPRITE_KEYFRAME[] ASTAND_RD_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(ANIM_FRAME_0, 34),
        new SPRITE_KEYFRAME(ANIM_FRAME_1, 36),
    };
    static float ASTAND_RD_ANIM_DURALATION = 1.0f;

    /// <summary>
    /// Each damage table holds a single key, frame 37 for right and 38 for left, over 0.5.
    /// </summary>
    static SPRITE_KEYFRAME[] DAMAGE_R_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(ANIM_FRAME_0, 37),
    };
    static float DAMAGE_R_ANIM_DURALATION = 0.5f;

    static SPRITE_KEYFRAME[] DAMAGE_L_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(ANIM_FRAME_0, 38),
    };
    static float DAMAGE_L_ANIM_DURALATION = 0.5f;

    /// <summary>
    /// Death steps through frame indices 0 to 17 in order, with key n at time 0.1·n. The first
    /// eight times are written as products and the rest as literals, and both forms step by 0.1.
    /// </summary>
    static SPRITE_KEYFRAME[] DEAD_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(0.0f, 0),
        new SPRITE_KEYFRAME(1.0f * 0.1f, 1),
        new SPRITE_KEYFRAME(2.0f * 0.1f, 2),
        new SPRITE_KEYFRAME(3.0f * 0.1f, 3),
        new SPRITE_KEYFRAME(4.0f * 0.1f, 4),
        new SPRITE_KEYFRAME(5.0f * 0.1f, 5),
        new SPRITE_KEYFRAME(6.0f * 0.1f, 6),
        new SPRITE_KEYFRAME(7.0f * 0.1f, 7),
        new SPRITE_KEYFRAME(0.8f, 8),
        new SPRITE_KEYFRAME(0.9f, 9),
        new SPRITE_KEYFRAME(1.0f, 10),
        new SPRITE_KEYFRAME(1.1f, 11),
        new SPRITE_KEYFRAME(1.2f, 12),
        new SPRITE_KEYFRAME(1.3f, 13),
        new SPRITE_KEYFRAME(1.4f, 14),
        new SPRITE_KEYFRAME(1.5f, 15),
        new SPRITE_KEYFRAME(1.6f, 16),
        new SPRITE_KEYFRAME(1.7f, 17),
    };
    /// <summary>
    /// 1.8 is one 0.1 step past the last key at 1.7, the same relation the walk table uses.
    /// </summary>
    static float DEAD_ANIM_DURALATION = 1.8f;

    /// <summary>
    /// Victory keys advance in steps of 1/30. Frames 5, 3, 7, 22, 9, 28, 11, 1 appear twice over
    /// keys 0 to 15. The key at 16/30 names frame 5 again with an extra argument of 0.25, and the
    /// remaining keys sit at 19/30, 22/30, 28/30, 29/30 and 30/30. Frames 13, 14 and 15 near the
    /// end are ATACK_F's frames.
    /// </summary>
    static SPRITE_KEYFRAME[] WIN_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(0.0f, 5),
        new SPRITE_KEYFRAME(1.0f / 30.0f, 3),
        new SPRITE_KEYFRAME(2.0f / 30.0f, 7),
        new SPRITE_KEYFRAME(3.0f / 30.0f, 22),
        new SPRITE_KEYFRAME(4.0f / 30.0f, 9),
        new SPRITE_KEYFRAME(5.0f / 30.0f, 28),
        new SPRITE_KEYFRAME(6.0f / 30.0f, 11),
        new SPRITE_KEYFRAME(7.0f / 30.0f, 1),
        new SPRITE_KEYFRAME(8.0f / 30.0f, 5),
        new SPRITE_KEYFRAME(9.0f / 30.0f, 3),
        new SPRITE_KEYFRAME(10.0f / 30.0f, 7),
        new SPRITE_KEYFRAME(11.0f / 30.0f, 22),
        new SPRITE_KEYFRAME(12.0f / 30.0f, 9),
        new SPRITE_KEYFRAME(13.0f / 30.0f, 28),
        new SPRITE_KEYFRAME(14.0f / 30.0f, 11),
        new SPRITE_KEYFRAME(15.0f / 30.0f, 1),
        new SPRITE_KEYFRAME(16.0f / 30.0f, 5, 0.25f),
        new SPRITE_KEYFRAME(19.0f / 30.0f, 5),
        new SPRITE_KEYFRAME(22.0f / 30.0f, 13),
        new SPRITE_KEYFRAME(28.0f / 30.0f, 14),
        new SPRITE_KEYFRAME(29.0f / 30.0f, 15),
        new SPRITE_KEYFRAME(30.0f / 30.0f, 5),
    };
    /// <summary>
    /// The last key sits at 30/30 = 1.0 while the duration is 2, so unlike the walk and death
    /// tables the keys span only half of it.
    /// </summary>
    static float WIN_ANIM_DURALATION = 2f;

    /// <summary>
    /// Skill keys step by 1/30 through frames found in the attack tables plus walk frame 5. The
    /// 0.25 argument sits on the key at 9/30, and the final key at 11/30 returns to frame 15, the
    /// same frame as the first key.
    /// </summary>
    static SPRITE_KEYFRAME[] SKIL_ANIM = new SPRITE_KEYFRAME[]
    {
        new SPRITE_KEYFRAME(0.0f, 15),
        new SPRITE_KEYFRAME(1.0f / 30.0f, 13),
        new SPRITE_KEYFRAME(2.0f / 30.0f, 16),
        new SPRITE_KEYFRAME(3.0f / 30.0f, 20),
        new SPRITE_KEYFRAME(4.0f / 30.0f, 23),
        new SPRITE_KEYFRAME(5.0f / 30.0f, 30),
        new SPRITE_KEYFRAME(6.0f / 30.0f, 33),
        new SPRITE_KEYFRAME(7.0f / 30.0f, 36),
        new SPRITE_KEYFRAME(8.0f / 30.0f, 5),
        new SPRITE_KEYFRAME(9.0f / 30.0f, 5, 0.25f),
        new SPRITE_KEYFRAME(11.0f / 30.0f, 15),
    };
    /// <summary>
    /// The last key at 11/30, about 0.367, lies inside the 0.5 duration.
    /// </summary>
    static float SKIL_ANIM_DURALATION = 0.5f;

    /// <summary>
    /// Thirty entries in fixed positions: 0 pick, 1–2 stand, 3–4 damaged stand, 5–8 walk, 9–16
    /// attack, 17–18 damage, 19 death, 20 victory, 21 skill, 22–29 attack-stand. Positions 5 to 8
    /// all reference the same WALK_ALL_ANIM array. Inserting or reordering an entry shifts the
    /// index of every later one. The boolean is true for the stand, damaged stand, walk and
    /// attack-stand entries and false for the rest.
    /// </summary>
    public static SPRITE_ANIMATION[] animSet = new SPRITE_ANIMATION[]{
        new SPRITE_ANIMATION(PICK_ANIM, PICK_ANIM_DURALATION, true),
        new SPRITE_ANIMATION(STAND_R_ANIM, STAND_R_ANIM_DURALATION, true),
        new SPRITE_ANIMATION(STAND_L_ANIM, STAND_L_ANIM_DURALATION, true),
        new SPRITE_ANIMATION(STAND_DMG_R_ANIM, STAND_DMG_R_ANIM_DURALATION, true),
        new SPRITE_ANIMATION(STAND_DMG_L_ANIM, STAND_DMG_L_ANIM_DURALATION, true),
        new SPRITE_ANIMATION(WALK_ALL_ANIM, WALK_ALL_ANIM_DURALATION, true),
        new SPRITE_ANIMATION(WALK_ALL_ANIM, WALK_ALL_ANIM_DURALATION, true),
        new SPRITE_ANIMATION(WALK_ALL_ANIM, WALK_ALL_ANIM_DURALATION, true),
        new SPRITE_ANIMATION(WALK_ALL_ANIM, WALK_ALL_ANIM_DURALATION, true),
        new SPRITE_ANIMATION(ATACK_F_ANIM, ATACK_F_ANIM_DURALATION, false),
        new SPRITE_ANIMATION(ATACK_LD_ANIM, ATACK_LD_ANIM_DURALATION, false),
        new SPRITE_ANIMATION(ATACK_L_ANIM, ATACK_L_ANIM_DURALATION, false),
        new SPRITE_ANIMATION(ATACK_LU_ANIM, ATACK_LU_ANIM_DURALATION, false),
        new SPRITE_ANIMATION(ATACK_U_ANIM, ATACK_U_ANIM_DURALATION, false),
        new SPRITE_ANIMATION(ATACK_RU_ANIM, ATACK_RU_ANIM_DURALATION, false),
        new SPRITE_ANIMATION(ATACK_R_ANIM, ATACK_R_ANIM_DURALATION, false),
        new SPRITE_ANIMATION(ATACK_RD_ANIM, ATACK_RD_ANIM_DURALATION, false),
        new SPRITE_ANIMATION(DAMAGE_R_ANIM, DAMAGE_R_ANIM_DURALATION, false),
        new SPRITE_ANIMATION(DAMAGE_L_ANIM, DAMAGE_L_ANIM_DURALATION, false),
        new SPRITE_ANIMATION(DEAD_ANIM, DEAD_ANIM_DURALATION, false),
        new SPRITE_ANIMATION(WIN_ANIM, WIN_ANIM_DURALATION, false),
        new SPRITE_ANIMATION(SKIL_ANIM, SKIL_ANIM_DURALATION, false),
        new SPRITE_ANIMATION(ASTAND_F_ANIM, ASTAND_F_ANIM_DURALATION, true),
        new SPRITE_ANIMATION(ASTAND_LD_ANIM, ASTAND_LD_ANIM_DURALATION, true),
        new SPRITE_ANIMATION(ASTAND_L_ANIM, ASTAND_L_ANIM_DURALATION, true),
        new SPRITE_ANIMATION(ASTAND_LU_ANIM, ASTAND_LU_ANIM_DURALATION, true),
        new SPRITE_ANIMATION(ASTAND_U_ANIM, ASTAND_U_ANIM_DURALATION, true),
        new SPRITE_ANIMATION(ASTAND_RU_ANIM, ASTAND_RU_ANIM_DURALATION, true),
        new SPRITE_ANIMATION(ASTAND_R_ANIM, ASTAND_R_ANIM_DURALATION, true),
        new SPRITE_ANIMATION(ASTAND_RD_ANIM, ASTAND_RD_ANIM_DURALATION, true),
    };
}
