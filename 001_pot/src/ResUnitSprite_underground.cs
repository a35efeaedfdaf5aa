/// <summary>
/// Defines a fixed table of sprite animations for one kind of unit. Each animation is a short array
/// of keyframes, where each keyframe pairs a time with a pattern number from the private PAT enum.
/// Each array is paired with a duration and a boolean flag. The constants at the top supply the
/// keyframe times and the enum supplies the pattern numbers. Every array and duration is then
/// gathered into the public _animSet in a set order, so outside code reaches them only through that
/// array. The class has no methods; everything is built by static field initializers.
/// </summary>
public class ResUnitSprite_underground
{
    //-----------------------------------
    // 애니메이션 프레임
    //-----------------------------------
    const float ANIM_FRAME_0 = 0.0f;
    const float ANIM_FRAME_1 = 0.5f;
    const float ANIM_FRAME_2 = 0.8f;
    const float ANIM_FRAME_3 = 1.0f;

    const float ANIM_FRAME_STAND_0 = 0.0f;
    const float ANIM_FRAME_STAND_1 = 0.5f;
    const float ANIM_FRAME_STAND_2 = 1.0f;

    const float ANIM_FRAME_MOV_RATE = 1.0f;

    /// <summary>
    /// Walk and attack arrays use times 0.0 to 0.3 against a duration of 0.4, so their four
    /// keyframes are spaced one quarter of the duration apart.
    /// </summary>
    const float ANIM_FRAME_MOV_0 = 0.0f;
    const float ANIM_FRAME_MOV_1 = 0.1f;
    const float ANIM_FRAME_MOV_2 = 0.2f;
    const float ANIM_FRAME_MOV_3 = 0.3f;
    const float ANIM_FRAME_MOV_4 = 0.4f;

    const float ANIM_FRAME_ATK_0 = 0.0f;
    const float ANIM_FRAME_ATK_1 = 0.1f;
    const float ANIM_FRAME_ATK_2 = 0.2f;
    const float ANIM_FRAME_ATK_3 = 0.3f;
    const float ANIM_FRAME_ATK_4 = 0.4f;


    

    /// <summary>
    /// Pattern numbers are cast to int for each keyframe. Members count on from MOVE_D_0 = 0:
    /// MOVE_D 0–3, MOVE_U 4–7, MOVE_R 8–11, MOVE_L 12–15, ATTACK_D 16–19, ATTACK_U 20–23, ATTACK_R
    /// 24–27, ATTACK_L 28–31, then RU, RD, LU and LD in fours up to 47, DAMAGE_D to DAMAGE_L 48–51,
    /// and APEAR_0 to APEAR_4 52–56. Inserting or reordering a member shifts every number after it.
    /// </summary>
    private enum PAT
    {
        STAND_0,

        /// <summary>
        /// STAND_0 takes 0 implicitly and this member is set to 0 again, so the two share a value.
        /// Every animation keyed to STAND_0 therefore shows the same pattern number as the first
        /// downward move frame.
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
        /// Attack groups are laid out D, U, R, L, RU, RD, LU, LD here, unlike the F, LD, L, LU, U,
        /// RU, R, RD order of the attack entries in _animSet. Each keyframe array names its
        /// patterns directly, so the two orders need not match.
        /// </summary>
        ATTACK_D_0,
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

        ATTACK_RU_0,
        ATTACK_RU_1,
        ATTACK_RU_2,
        ATTACK_RU_3,
        ATTACK_RD_0,
        ATTACK_RD_1,
        ATTACK_RD_2,
        ATTACK_RD_3,

        ATTACK_LU_0,
        ATTACK_LU_1,
        ATTACK_LU_2,
        ATTACK_LU_3,
        ATTACK_LD_0,
        ATTACK_LD_1,
        ATTACK_LD_2,
        ATTACK_LD_3,

        DAMAGE_D,
        DAMAGE_U,
        DAMAGE_R,
        DAMAGE_L,

        /// <summary>
        /// The five appear patterns, 52 to 56, are stepped through in order by APEAR_ANIM.
        /// </summary>
        APEAR_0,
        APEAR_1,
        APEAR_2,
        APEAR_3,
        APEAR_4,
    };

    /// <summary>
    /// A single keyframe at time 0 leaves one pattern for the whole duration. PICK, DEAD, WIN and
    /// SKIL all show STAND_0 this way and differ only in duration (0.5, 1.2, 2.0, 0.5) and in
    /// PICK's flag being true in _animSet.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[]    PICK_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,        (int)PAT.STAND_0)
    };
    /// <summary>
    /// Durations are static fields rather than const, so C# assigns them in textual order during
    /// static initialization. _animSet reads them and the keyframe arrays, so it must stay declared
    /// after all of them; otherwise it would capture null arrays and zero durations.
    /// </summary>
    static float             PICK_ANIM_DURALATION = 0.5f;

    /// <summary>
    /// The right and left stands both show STAND_0, so they differ only by their position in
    /// _animSet. The damaged stands below swap in DAMAGE_R and DAMAGE_L with the same 1.0 duration
    /// and true flag.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[]    STAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,       (int)PAT.STAND_0),
    };
    static float             STAND_R_ANIM_DURALATION = 1.0f;


    static Anim.SPRITE_KEYFRAME[]    STAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,       (int)PAT.STAND_0)
    };
    static float             STAND_L_ANIM_DURALATION = 1.0f;


    static Anim.SPRITE_KEYFRAME[]    STAND_DMG_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,       (int)PAT.DAMAGE_R)
    };
    static float             STAND_DMG_R_ANIM_DURALATION = 1.0f;


    static Anim.SPRITE_KEYFRAME[]    STAND_DMG_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,       (int)PAT.DAMAGE_L)
    };
    static float             STAND_DMG_L_ANIM_DURALATION = 1.0f;






    /// <summary>
    /// Steps through MOVE_D_0 to MOVE_D_3, so the F walk uses the downward patterns. The F, L, U
    /// and R walks share times and the 0.4 duration and differ only in which MOVE group they name.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[]    WALK_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0,       (int)PAT.MOVE_D_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1,       (int)PAT.MOVE_D_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2,       (int)PAT.MOVE_D_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3,       (int)PAT.MOVE_D_3)
    };
    static float             WALK_F_ANIM_DURALATION = 0.4f;



    static Anim.SPRITE_KEYFRAME[]    WALK_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0,       (int)PAT.MOVE_L_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1,       (int)PAT.MOVE_L_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2,       (int)PAT.MOVE_L_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3,       (int)PAT.MOVE_L_3)
    };
    static float             WALK_L_ANIM_DURALATION = 0.4f;


    static Anim.SPRITE_KEYFRAME[]    WALK_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0,       (int)PAT.MOVE_U_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1,       (int)PAT.MOVE_U_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2,       (int)PAT.MOVE_U_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3,       (int)PAT.MOVE_U_3)
    };
    static float             WALK_U_ANIM_DURALATION = 0.4f;


    static Anim.SPRITE_KEYFRAME[]    WALK_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0,       (int)PAT.MOVE_R_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1,       (int)PAT.MOVE_R_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2,       (int)PAT.MOVE_R_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3,       (int)PAT.MOVE_R_3)
    };
    static float             WALK_R_ANIM_DURALATION = 0.4f;


    /// <summary>
    /// Uses the same four times as the walks, over ATTACK_D_0 to ATTACK_D_3. Only the final
    /// keyframe at 0.3 passes the extra argument 1, and every attack array follows that pattern.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[]    ATACK_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,       (int)PAT.ATTACK_D_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,       (int)PAT.ATTACK_D_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,       (int)PAT.ATTACK_D_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3,       (int)PAT.ATTACK_D_3, 1)
    };
    static float             ATACK_F_ANIM_DURALATION = 0.4f;




    /// <summary>
    /// The remaining attack arrays repeat this shape for their own direction group. A change to the
    /// timing or to the final keyframe's extra argument has to be made in all eight to keep them
    /// alike.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[]    ATACK_LD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,       (int)PAT.ATTACK_LD_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,       (int)PAT.ATTACK_LD_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,       (int)PAT.ATTACK_LD_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3,       (int)PAT.ATTACK_LD_3, 1)
    };
    static float             ATACK_LD_ANIM_DURALATION = 0.4f;

    static Anim.SPRITE_KEYFRAME[]    ATACK_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,       (int)PAT.ATTACK_L_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,       (int)PAT.ATTACK_L_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,       (int)PAT.ATTACK_L_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3,       (int)PAT.ATTACK_L_3, 1)
    };
    static float             ATACK_L_ANIM_DURALATION = 0.4f;

    static Anim.SPRITE_KEYFRAME[]    ATACK_LU_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,       (int)PAT.ATTACK_LU_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,       (int)PAT.ATTACK_LU_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,       (int)PAT.ATTACK_LU_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3,       (int)PAT.ATTACK_LU_3, 1)
    };
    static float             ATACK_LU_ANIM_DURALATION = 0.4f;


    static Anim.SPRITE_KEYFRAME[]    ATACK_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,       (int)PAT.ATTACK_U_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,       (int)PAT.ATTACK_U_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,       (int)PAT.ATTACK_U_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3,       (int)PAT.ATTACK_U_3, 1)
    };
    static float             ATACK_U_ANIM_DURALATION = 0.4f;


    static Anim.SPRITE_KEYFRAME[]    ATACK_RU_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,       (int)PAT.ATTACK_RU_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,       (int)PAT.ATTACK_RU_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,       (int)PAT.ATTACK_RU_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3,       (int)PAT.ATTACK_RU_3, 1)
    };
    static float             ATACK_RU_ANIM_DURALATION = 0.4f;


    static Anim.SPRITE_KEYFRAME[]    ATACK_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,       (int)PAT.ATTACK_R_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,       (int)PAT.ATTACK_R_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,       (int)PAT.ATTACK_R_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3,       (int)PAT.ATTACK_R_3, 1)
    };
    static float             ATACK_R_ANIM_DURALATION = 0.4f;



    static Anim.SPRITE_KEYFRAME[]    ATACK_RD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,       (int)PAT.ATTACK_RD_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,       (int)PAT.ATTACK_RD_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,       (int)PAT.ATTACK_RD_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3,       (int)PAT.ATTACK_RD_3, 1)
    };
    static float             ATACK_RD_ANIM_DURALATION = 0.4f;

    /// <summary>
    /// Two keyframes switch from the first to the last attack pattern of the direction at time 0.5
    /// within a 1.0 duration, so each pattern gets half the duration. All eight ASTAND arrays share
    /// this shape and are flagged true in _animSet, unlike the attack arrays whose patterns they
    /// borrow.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[]    ASTAND_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,       (int)PAT.ATTACK_D_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,       (int)PAT.ATTACK_D_3)
    };
    static float             ASTAND_F_ANIM_DURALATION = 1.0f;




    static Anim.SPRITE_KEYFRAME[]    ASTAND_LD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,       (int)PAT.ATTACK_LD_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,       (int)PAT.ATTACK_LD_3)
    };
    static float             ASTAND_LD_ANIM_DURALATION = 1.0f;

    static Anim.SPRITE_KEYFRAME[]    ASTAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,       (int)PAT.ATTACK_L_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,       (int)PAT.ATTACK_L_3)
    };
    static float             ASTAND_L_ANIM_DURALATION = 1.0f;

    static Anim.SPRITE_KEYFRAME[]    ASTAND_LU_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,       (int)PAT.ATTACK_LU_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,       (int)PAT.ATTACK_LU_3)
    };
    static float             ASTAND_LU_ANIM_DURALATION = 1.0f;


    static Anim.SPRITE_KEYFRAME[]    ASTAND_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,       (int)PAT.ATTACK_U_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,       (int)PAT.ATTACK_U_3)
    };
    static float             ASTAND_U_ANIM_DURALATION = 1.0f;


    static Anim.SPRITE_KEYFRAME[]    ASTAND_RU_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,       (int)PAT.ATTACK_RU_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,       (int)PAT.ATTACK_RU_3)
    };
    static float             ASTAND_RU_ANIM_DURALATION = 1.0f;


    static Anim.SPRITE_KEYFRAME[]    ASTAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,       (int)PAT.ATTACK_R_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,       (int)PAT.ATTACK_R_3)
    };
    static float             ASTAND_R_ANIM_DURALATION = 1.0f;



    static Anim.SPRITE_KEYFRAME[]    ASTAND_RD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,       (int)PAT.ATTACK_RD_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,       (int)PAT.ATTACK_RD_3)
    };
    static float             ASTAND_RD_ANIM_DURALATION = 1.0f;




    /// <summary>
    /// One-keyframe damage animations with a 0.5 duration, flagged false in _animSet. STAND_DMG_R
    /// and STAND_DMG_L show the same patterns for 1.0 with the flag true.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[]   DAMAGE_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,       (int)PAT.DAMAGE_R)
    };
    static float             DAMAGE_R_ANIM_DURALATION = 0.5f;

    
    static Anim.SPRITE_KEYFRAME[]   DAMAGE_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,       (int)PAT.DAMAGE_L)
    };
    static float             DAMAGE_L_ANIM_DURALATION = 0.5f;




    static Anim.SPRITE_KEYFRAME[]    DEAD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,       (int)PAT.STAND_0)
    };
    static float             DEAD_ANIM_DURALATION = 1.2f;

    static Anim.SPRITE_KEYFRAME[]    WIN_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,       (int)PAT.STAND_0)
    };
    static float             WIN_ANIM_DURALATION = 2.0f;

    
    
    
    
    
    static Anim.SPRITE_KEYFRAME[]    SKIL_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,       (int)PAT.STAND_0)
    };
    static float             SKIL_ANIM_DURALATION = 0.5f;




    /// <summary>
    /// Times 0.0, 0.2, 0.4, 0.6 and 0.8 are scaled by 0.5 × 2/3 ≈ 0.333, the same factor applied to
    /// the duration. That gives about 0, 0.067, 0.133, 0.2 and 0.267 against 0.333, so each of the
    /// five patterns still starts one fifth of the duration after the last.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[]    APEAR_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(0.0f * 0.5f * (2.0f / 3.0f),       (int)PAT.APEAR_0),
        new Anim.SPRITE_KEYFRAME(0.2f * 0.5f * (2.0f / 3.0f),       (int)PAT.APEAR_1),
        new Anim.SPRITE_KEYFRAME(0.4f * 0.5f * (2.0f / 3.0f),       (int)PAT.APEAR_2),
        new Anim.SPRITE_KEYFRAME(0.6f * 0.5f * (2.0f / 3.0f),       (int)PAT.APEAR_3),
        new Anim.SPRITE_KEYFRAME(0.8f * 0.5f * (2.0f / 3.0f),       (int)PAT.APEAR_4)
    };
    /// <summary>
    /// Equals 1/3 ≈ 0.333. Changing this factor without changing the same factor in APEAR_ANIM's
    /// keyframe times would move the keyframes to a different share of the duration.
    /// </summary>
    static float             APEAR_ANIM_DURALATION = 0.5f * (2.0f / 3.0f);







    /// <summary>
    /// Holds 31 entries, and each entry's meaning is its position: 0 PICK, 1–2 STAND R/L, 3–4
    /// STAND_DMG R/L, 5–8 WALK F, L, U, R, 9–16 ATACK F, LD, L, LU, U, RU, R, RD, 17–18 DAMAGE R/L,
    /// 19 DEAD, 20 WIN, 21 SKIL, 22–29 ASTAND in the attack order, and 30 APEAR. Each ASTAND index
    /// is its ATACK index plus 13, e.g. ATACK_R at 15 and ASTAND_R at 28. Inserting an entry shifts
    /// every later index.
    /// </summary>
    public static Anim.SPRITE_ANIMATION[]    _animSet = new Anim.SPRITE_ANIMATION[]
    {
        new Anim.SPRITE_ANIMATION(             PICK_ANIM,         PICK_ANIM_DURALATION,     true ),
        new Anim.SPRITE_ANIMATION(             STAND_R_ANIM,      STAND_R_ANIM_DURALATION,  true ),
        new Anim.SPRITE_ANIMATION(             STAND_L_ANIM,      STAND_L_ANIM_DURALATION,  true ),
        new Anim.SPRITE_ANIMATION(             STAND_DMG_R_ANIM,  STAND_DMG_R_ANIM_DURALATION,   true ),
        new Anim.SPRITE_ANIMATION(             STAND_DMG_L_ANIM,  STAND_DMG_L_ANIM_DURALATION,   true ),

        new Anim.SPRITE_ANIMATION(             WALK_F_ANIM,       WALK_F_ANIM_DURALATION,   true ),
        new Anim.SPRITE_ANIMATION(             WALK_L_ANIM,       WALK_L_ANIM_DURALATION,   true ),
        new Anim.SPRITE_ANIMATION(             WALK_U_ANIM,       WALK_U_ANIM_DURALATION,   true ),
        new Anim.SPRITE_ANIMATION(             WALK_R_ANIM,       WALK_R_ANIM_DURALATION,   true ),

        new Anim.SPRITE_ANIMATION(             ATACK_F_ANIM,      ATACK_F_ANIM_DURALATION,     false ),
        new Anim.SPRITE_ANIMATION(             ATACK_LD_ANIM,     ATACK_LD_ANIM_DURALATION,     false ),
        new Anim.SPRITE_ANIMATION(             ATACK_L_ANIM,      ATACK_L_ANIM_DURALATION,     false ),
        new Anim.SPRITE_ANIMATION(             ATACK_LU_ANIM,     ATACK_LU_ANIM_DURALATION,     false ),
        new Anim.SPRITE_ANIMATION(             ATACK_U_ANIM,      ATACK_U_ANIM_DURALATION,      false ),
        new Anim.SPRITE_ANIMATION(             ATACK_RU_ANIM,     ATACK_RU_ANIM_DURALATION,     false ),
        new Anim.SPRITE_ANIMATION(             ATACK_R_ANIM,      ATACK_R_ANIM_DURALATION,      false ),
        new Anim.SPRITE_ANIMATION(             ATACK_RD_ANIM,     ATACK_RD_ANIM_DURALATION,     false ),

        new Anim.SPRITE_ANIMATION(             DAMAGE_R_ANIM,     DAMAGE_R_ANIM_DURALATION,     false ),
        new Anim.SPRITE_ANIMATION(             DAMAGE_L_ANIM,     DAMAGE_L_ANIM_DURALATION,     false ),

        new Anim.SPRITE_ANIMATION(             DEAD_ANIM,         DEAD_ANIM_DURALATION,         false ),
        new Anim.SPRITE_ANIMATION(             WIN_ANIM,          WIN_ANIM_DURALATION,          false ),

        new Anim.SPRITE_ANIMATION(             SKIL_ANIM,         SKIL_ANIM_DURALATION,     false ),

        new Anim.SPRITE_ANIMATION(             ASTAND_F_ANIM,     ASTAND_F_ANIM_DURALATION,     true ),
        new Anim.SPRITE_ANIMATION(             ASTAND_LD_ANIM,    ASTAND_LD_ANIM_DURALATION,     true ),
        new Anim.SPRITE_ANIMATION(             ASTAND_L_ANIM,     ASTAND_L_ANIM_DURALATION,     true ),
        new Anim.SPRITE_ANIMATION(             ASTAND_LU_ANIM,    ASTAND_LU_ANIM_DURALATION,     true ),
        new Anim.SPRITE_ANIMATION(             ASTAND_U_ANIM,     ASTAND_U_ANIM_DURALATION,     true ),
        new Anim.SPRITE_ANIMATION(             ASTAND_RU_ANIM,    ASTAND_RU_ANIM_DURALATION,     true ),
        new Anim.SPRITE_ANIMATION(             ASTAND_R_ANIM,     ASTAND_R_ANIM_DURALATION,     true ),
        new Anim.SPRITE_ANIMATION(             ASTAND_RD_ANIM,    ASTAND_RD_ANIM_DURALATION,     true ),
        new Anim.SPRITE_ANIMATION(             APEAR_ANIM,        APEAR_ANIM_DURALATION,        false)
    };
}
