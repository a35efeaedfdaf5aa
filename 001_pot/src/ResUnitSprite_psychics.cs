/// <summary>
/// Defines the static animation table for one unit sprite. Each animation is an array of keyframes,
/// each pairing a start time in seconds with a sprite pattern index, together with a total duration
/// and a boolean flag. The public _animSet array gathers 30 such animations in a fixed order. The
/// flag is true for the pick, stand, walk and ASTAND entries and false for the attack, damage,
/// dead, win and skill entries. The private PAT enum lays out the pattern indices: four-frame
/// movement rows (down 0–3, up 4–7, left 8–11, right 12–15), eleven attack patterns at 16–26 and
/// four damage patterns at 27–30. All arrays are built once by static field initializers, in
/// declaration order, before _animSet collects them, and nothing in the class changes them
/// afterwards.
/// </summary>
public class ResUnitSprite_psychics
{

    /// <summary>
    /// ANIM_FRAME_0 marks time zero, where every single-frame animation and each attack sequence
    /// begins.
    /// </summary>
    private const float ANIM_FRAME_0 = 0f;
    private const float ANIM_FRAME_1 = 0.5f;
    private const float ANIM_FRAME_2 = 0.8f;
    private const float ANIM_FRAME_3 = 1f;
    /// <summary>
    /// Times for the two-frame idle loops. The second frame starts at 0.5 s and ANIM_FRAME_STAND_2
    /// is the 1 s loop length, so each frame shows for half a second.
    /// </summary>
    private const float ANIM_FRAME_STAND_0 = 0f;
    private const float ANIM_FRAME_STAND_1 = 0.5f;
    private const float ANIM_FRAME_STAND_2 = 1f;
    private const float ANIM_FRAME_MOV_RATE = 1f;
    /// <summary>
    /// Walk keyframes are 0.1 s apart. With the 0.4 s walk duration, each of the four frames shows
    /// for 0.1 s; for example, the frame at 0.3 s runs until 0.4 s.
    /// </summary>
    private const float ANIM_FRAME_MOV_0 = 0f;
    private const float ANIM_FRAME_MOV_1 = 0.1f;
    private const float ANIM_FRAME_MOV_2 = 0.2f;
    private const float ANIM_FRAME_MOV_3 = 0.3f;
    private const float ANIM_FRAME_MOV_4 = 0.4f;
    /// <summary>
    /// Attack keyframes are spaced 0.05 s apart. ANIM_FRAME_ATK_11 (0.55 s) serves as the attack
    /// duration, one step past the last keyframe at 0.5 s, so the eleventh frame also gets its 0.05
    /// s.
    /// </summary>
    private const float ANIM_FRAME_ATK_0 = 0f;
    private const float ANIM_FRAME_ATK_1 = 0.05f;
    private const float ANIM_FRAME_ATK_2 = 0.1f;
    private const float ANIM_FRAME_ATK_3 = 0.15f;
    private const float ANIM_FRAME_ATK_4 = 0.2f;
    private const float ANIM_FRAME_ATK_5 = 0.25f;
    private const float ANIM_FRAME_ATK_6 = 0.3f;
    private const float ANIM_FRAME_ATK_7 = 0.35f;
    private const float ANIM_FRAME_ATK_8 = 0.4f;
    private const float ANIM_FRAME_ATK_9 = 0.45f;
    private const float ANIM_FRAME_ATK_10 = 0.5f;
    private const float ANIM_FRAME_ATK_11 = 0.55f;




    /// <summary>
    /// Pattern indices passed to the keyframes. Several members share a value or are set
    /// explicitly, so declaration order is not numeric order: MOVE_L is 8–11 although it is
    /// declared after MOVE_R at 12–15.
    /// </summary>
    private enum PAT
    {
        /// <summary>
        /// STAND_0 and MOVE_D_0 both equal 0, so the pick, stand, dead, win and skill animations
        /// all show the first down-walk pattern.
        /// </summary>
        STAND_0 = 0,

        MOVE_D_0 = 0,
        MOVE_D_1,
        MOVE_D_2,
        MOVE_D_3,

        /// <summary>
        /// Continues implicitly from MOVE_D_3, giving 4–7.
        /// </summary>
        MOVE_U_0,
        MOVE_U_1,
        MOVE_U_2,
        MOVE_U_3,

        /// <summary>
        /// The right and left rows are pinned explicitly. Removing either assignment would renumber
        /// the members that follow it and shift every keyframe that uses them.
        /// </summary>
        MOVE_R_0 = 12,
        MOVE_R_1,
        MOVE_R_2,
        MOVE_R_3,

        MOVE_L_0 = 8,
        MOVE_L_1,
        MOVE_L_2,
        MOVE_L_3,

        /// <summary>
        /// Attack patterns run 16 through 26, eleven in all, matching the eleven keyframes in each
        /// attack animation.
        /// </summary>
        ATTACK_0 = 16,
        ATTACK_1,
        ATTACK_2,
        ATTACK_3,
        ATTACK_4,
        ATTACK_5,
        ATTACK_6,
        ATTACK_7,
        ATTACK_8,
        ATTACK_9,
        ATTACK_10,

        /// <summary>
        /// DAMAGE_D is set to 27, leaving no gap after ATTACK_10 at 26; U, R and L follow as 28, 29
        /// and 30.
        /// </summary>
        DAMAGE_D = 27,
        DAMAGE_U,
        DAMAGE_R,
        DAMAGE_L
    }


    //ANIM
    private static Anim.SPRITE_KEYFRAME[] PICK_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,(int)PAT.STAND_0),
    };
    /// <summary>
    /// The single pick frame, pattern 0, is held for a 0.5 s cycle.
    /// </summary>
    private static float PICK_ANIM_DURALATION = 0.5f;

    /// <summary>
    /// Both facing directions use pattern 0, so STAND_R and STAND_L look the same; only their slots
    /// in _animSet (1 and 2) differ.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,(int)PAT.STAND_0),
    };
    private static float STAND_R_ANIM_DURALATION = 1f;

    private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,(int)PAT.STAND_0),
    };
    private static float STAND_L_ANIM_DURALATION = 1f;

    /// <summary>
    /// The standing damaged poses hold DAMAGE_R (29) or DAMAGE_L (30) for a 1 s cycle with the flag
    /// true. DAMAGE_R_ANIM and DAMAGE_L_ANIM further down show the same patterns for 0.5 s with the
    /// flag false.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,(int)PAT.DAMAGE_R),
    };
    private static float STAND_DMG_R_ANIM_DURALATION = 1f;

    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,(int)PAT.DAMAGE_L),
    };
    private static float STAND_DMG_L_ANIM_DURALATION = 1f;

    /// <summary>
    /// The forward walk uses the down row, patterns 0–3. The four walk arrays go into _animSet in
    /// the order F, L, U, R at indices 5–8.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_D_0 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_D_1 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_D_2 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_D_3 )
    };
    /// <summary>
    /// 0.4 s equals four keyframes times the 0.1 s spacing, so the cycle wraps right after MOVE_D_3
    /// has shown for its full 0.1 s.
    /// </summary>
    private static float WALK_F_ANIM_DURALATION = 0.4f;

    /// <summary>
    /// Uses MOVE_L, numbered 8–11 even though it is declared after MOVE_R in PAT.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_L_0 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_L_1 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_L_2 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_L_3 )
    };
    private static float WALK_L_ANIM_DURALATION = 0.4f;

    /// <summary>
    /// Uses MOVE_U, 4–7, which follows the down row by implicit numbering.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_U_0 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_U_1 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_U_2 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_U_3 )
    };
    private static float WALK_U_ANIM_DURALATION = 0.4f;

    /// <summary>
    /// Uses MOVE_R, 12–15, fixed by the explicit MOVE_R_0 = 12.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_R_0 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_R_1 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_R_2 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_R_3 )
    };
    private static float WALK_R_ANIM_DURALATION = 0.4f;

    /// <summary>
    /// Each of the eight attack animations lists the same eleven patterns, ATTACK_0 to ATTACK_10,
    /// at the same times. Only the final keyframe passes a third argument, 1, to the
    /// SPRITE_KEYFRAME constructor.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.ATTACK_0 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int) PAT.ATTACK_1 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int) PAT.ATTACK_2 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int) PAT.ATTACK_3 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int) PAT.ATTACK_4 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int) PAT.ATTACK_5 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int) PAT.ATTACK_6 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int) PAT.ATTACK_7 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_8, (int) PAT.ATTACK_8 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_9, (int) PAT.ATTACK_9 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_10, (int) PAT.ATTACK_10, 1 )
    };
    /// <summary>
    /// Duration 0.55 s means the last keyframe, at 0.5 s, shows for 0.05 s, the same as every
    /// earlier attack frame.
    /// </summary>
    private static float ATACK_F_ANIM_DURALATION = ANIM_FRAME_ATK_11;

    /// <summary>
    /// Diagonal and straight directions share this frame list. To give one direction its own
    /// frames, change the PAT values in that array rather than the shared time constants, which
    /// every attack direction reads.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.ATTACK_0 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int) PAT.ATTACK_1 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int) PAT.ATTACK_2 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int) PAT.ATTACK_3 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int) PAT.ATTACK_4 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int) PAT.ATTACK_5 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int) PAT.ATTACK_6 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int) PAT.ATTACK_7 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_8, (int) PAT.ATTACK_8 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_9, (int) PAT.ATTACK_9 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_10, (int) PAT.ATTACK_10, 1 )
    };
    private static float ATACK_LD_ANIM_DURALATION = ANIM_FRAME_ATK_11;

    private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.ATTACK_0 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int) PAT.ATTACK_1 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int) PAT.ATTACK_2 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int) PAT.ATTACK_3 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int) PAT.ATTACK_4 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int) PAT.ATTACK_5 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int) PAT.ATTACK_6 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int) PAT.ATTACK_7 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_8, (int) PAT.ATTACK_8 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_9, (int) PAT.ATTACK_9 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_10, (int) PAT.ATTACK_10, 1 )
    };
    private static float ATACK_L_ANIM_DURALATION = ANIM_FRAME_ATK_11;

    private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.ATTACK_0 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int) PAT.ATTACK_1 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int) PAT.ATTACK_2 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int) PAT.ATTACK_3 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int) PAT.ATTACK_4 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int) PAT.ATTACK_5 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int) PAT.ATTACK_6 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int) PAT.ATTACK_7 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_8, (int) PAT.ATTACK_8 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_9, (int) PAT.ATTACK_9 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_10, (int) PAT.ATTACK_10, 1 )
    };
    private static float ATACK_LU_ANIM_DURALATION = ANIM_FRAME_ATK_11;

    private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.ATTACK_0 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int) PAT.ATTACK_1 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int) PAT.ATTACK_2 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int) PAT.ATTACK_3 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int) PAT.ATTACK_4 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int) PAT.ATTACK_5 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int) PAT.ATTACK_6 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int) PAT.ATTACK_7 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_8, (int) PAT.ATTACK_8 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_9, (int) PAT.ATTACK_9 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_10, (int) PAT.ATTACK_10, 1 )
    };
    private static float ATACK_U_ANIM_DURALATION = ANIM_FRAME_ATK_11;

    private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.ATTACK_0 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int) PAT.ATTACK_1 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int) PAT.ATTACK_2 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int) PAT.ATTACK_3 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int) PAT.ATTACK_4 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int) PAT.ATTACK_5 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int) PAT.ATTACK_6 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int) PAT.ATTACK_7 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_8, (int) PAT.ATTACK_8 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_9, (int) PAT.ATTACK_9 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_10, (int) PAT.ATTACK_10, 1 )
    };
    private static float ATACK_RU_ANIM_DURALATION = ANIM_FRAME_ATK_11;

    private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.ATTACK_0 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int) PAT.ATTACK_1 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int) PAT.ATTACK_2 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int) PAT.ATTACK_3 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int) PAT.ATTACK_4 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int) PAT.ATTACK_5 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int) PAT.ATTACK_6 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int) PAT.ATTACK_7 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_8, (int) PAT.ATTACK_8 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_9, (int) PAT.ATTACK_9 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_10, (int) PAT.ATTACK_10, 1 )
    };
    private static float ATACK_R_ANIM_DURALATION = ANIM_FRAME_ATK_11;

    private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.ATTACK_0 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int) PAT.ATTACK_1 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int) PAT.ATTACK_2 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int) PAT.ATTACK_3 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int) PAT.ATTACK_4 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int) PAT.ATTACK_5 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int) PAT.ATTACK_6 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int) PAT.ATTACK_7 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_8, (int) PAT.ATTACK_8 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_9, (int) PAT.ATTACK_9 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_10, (int) PAT.ATTACK_10, 1 )
    };
    private static float ATACK_RD_ANIM_DURALATION = ANIM_FRAME_ATK_11;

    /// <summary>
    /// The ASTAND set uses raw integers instead of PAT names. Here 0 and 3 are MOVE_D_0 and
    /// MOVE_D_3, so this idle alternates between the first and last down-walk patterns.
    /// </summary>
    static private Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 0 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 3 )
    };
    /// <summary>
    /// A 1 s loop that switches at 0.5 s: from 0 to 0.5 s it shows the first pattern, and from 0.5
    /// to 1 s the second.
    /// </summary>
    private static float ASTAND_F_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// <summary>
    /// Left-down, left and left-up all use 8 and 11, which are MOVE_L_0 and MOVE_L_3; the diagonals
    /// reuse the side row.
    /// </summary>
    static private Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 8 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 11 )
    };
    private static float ASTAND_LD_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    static private Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 8 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 11 )
    };
    private static float ASTAND_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    static private Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 8 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 11 )
    };
    private static float ASTAND_LU_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// <summary>
    /// 4 and 7 are MOVE_U_0 and MOVE_U_3.
    /// </summary>
    static private Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 4 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 7 )
    };
    private static float ASTAND_U_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// <summary>
    /// Right-up, right and right-down use 12 and 15, which are MOVE_R_0 and MOVE_R_3. These
    /// literals will not follow if PAT's right row is renumbered.
    /// </summary>
    static private Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 12 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 15 )
    };
    private static float ASTAND_RU_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    static private Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 12 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 15 )
    };
    private static float ASTAND_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    static private Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 12 ),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 15 )
    };
    private static float ASTAND_RD_ANIM_DURALATION = ANIM_FRAME_STAND_2;


    /// <summary>
    /// A single frame held for 0.5 s with the flag false in _animSet. This is half the 1 s of the
    /// STAND_DMG variants, which show the same pattern.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.DAMAGE_R),
    };
    private static float DAMAGE_R_ANIM_DURALATION = 0.5f;

    private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,(int)PAT.DAMAGE_L),
    };
    private static float DAMAGE_L_ANIM_DURALATION = 0.5f;

    /// <summary>
    /// Shows pattern 0, like the stand and pick animations, so only its duration and flag set it
    /// apart from them.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,(int)PAT.STAND_0),
    };
    /// <summary>
    /// One third of a second. The long literal is rounded to the nearest float, so it is not
    /// exactly 1/3.
    /// </summary>
    private static float DEAD_ANIM_DURALATION = 0.33333333333333333333333333333333f;

    /// <summary>
    /// Pattern 0 held for 2 s, the longest duration in the table.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WIN_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,(int)PAT.STAND_0),
    };
    private static float WIN_ANIM_DURALATION = 2f;

    /// <summary>
    /// Pattern 0 held for 0.5 s with the flag false.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,(int)PAT.STAND_0),
    };
    private static float SKIL_ANIM_DURALATION = 0.5f;


    /// <summary>
    /// Each entry's position is its index in the array: 0 pick, 1–2 stand R/L, 3–4 stand-damage
    /// R/L, 5–8 walk F/L/U/R, 9–16 attack F, LD, L, LU, U, RU, R, RD, 17–18 damage R/L, 19 dead, 20
    /// win, 21 skill, and 22–29 ASTAND in the same direction order as the attacks. Inserting or
    /// reordering an entry shifts every later index. Static initializers run in textual order, so
    /// this field must stay after every array and duration it reads; placed earlier, it would
    /// capture null arrays and zero durations.
    /// </summary>
    public static Anim.SPRITE_ANIMATION[] _animSet = new Anim.SPRITE_ANIMATION[]
    {
        new Anim.SPRITE_ANIMATION( PICK_ANIM,		    PICK_ANIM_DURALATION	    , true),
        new Anim.SPRITE_ANIMATION( STAND_R_ANIM,	    STAND_R_ANIM_DURALATION	    , true),
		new Anim.SPRITE_ANIMATION( STAND_L_ANIM,	    STAND_L_ANIM_DURALATION	    , true),  
        new Anim.SPRITE_ANIMATION( STAND_DMG_R_ANIM,	STAND_DMG_R_ANIM_DURALATION , true), 
        new Anim.SPRITE_ANIMATION( STAND_DMG_L_ANIM,	STAND_DMG_L_ANIM_DURALATION , true), 
		
        new Anim.SPRITE_ANIMATION( WALK_F_ANIM,		    WALK_F_ANIM_DURALATION	    , true ),
        new Anim.SPRITE_ANIMATION( WALK_L_ANIM,		    WALK_L_ANIM_DURALATION	    , true ),
        new Anim.SPRITE_ANIMATION( WALK_U_ANIM,		    WALK_U_ANIM_DURALATION	    , true ),
        new Anim.SPRITE_ANIMATION( WALK_R_ANIM,		    WALK_R_ANIM_DURALATION	    , true ),

        new Anim.SPRITE_ANIMATION( ATACK_F_ANIM,	    ATACK_F_ANIM_DURALATION 	, false),
        new Anim.SPRITE_ANIMATION( ATACK_LD_ANIM,	    ATACK_LD_ANIM_DURALATION 	, false),
        new Anim.SPRITE_ANIMATION( ATACK_L_ANIM,	    ATACK_L_ANIM_DURALATION 	, false),
        new Anim.SPRITE_ANIMATION( ATACK_LU_ANIM,	    ATACK_LU_ANIM_DURALATION 	, false),
        new Anim.SPRITE_ANIMATION( ATACK_U_ANIM,	    ATACK_U_ANIM_DURALATION 	, false),
        new Anim.SPRITE_ANIMATION( ATACK_RU_ANIM,	    ATACK_RU_ANIM_DURALATION 	, false),
        new Anim.SPRITE_ANIMATION( ATACK_R_ANIM,	    ATACK_R_ANIM_DURALATION 	, false),
        new Anim.SPRITE_ANIMATION( ATACK_RD_ANIM,	    ATACK_RD_ANIM_DURALATION 	, false),

        new Anim.SPRITE_ANIMATION( DAMAGE_R_ANIM,	    DAMAGE_R_ANIM_DURALATION 	, false),
        new Anim.SPRITE_ANIMATION( DAMAGE_L_ANIM,	    DAMAGE_L_ANIM_DURALATION 	, false),

        new Anim.SPRITE_ANIMATION( DEAD_ANIM,		    DEAD_ANIM_DURALATION	    , false ),

        new Anim.SPRITE_ANIMATION( WIN_ANIM,		    WIN_ANIM_DURALATION	        , false ),
        
        new Anim.SPRITE_ANIMATION( SKIL_ANIM,		    SKIL_ANIM_DURALATION	        , false ),

        new Anim.SPRITE_ANIMATION( ASTAND_F_ANIM,	    ASTAND_F_ANIM_DURALATION 	, true),
        new Anim.SPRITE_ANIMATION( ASTAND_LD_ANIM,	    ASTAND_LD_ANIM_DURALATION 	, true),
        new Anim.SPRITE_ANIMATION( ASTAND_L_ANIM,	    ASTAND_L_ANIM_DURALATION 	, true),
        new Anim.SPRITE_ANIMATION( ASTAND_LU_ANIM,	    ASTAND_LU_ANIM_DURALATION 	, true),
        new Anim.SPRITE_ANIMATION( ASTAND_U_ANIM,	    ASTAND_U_ANIM_DURALATION 	, true),
        new Anim.SPRITE_ANIMATION( ASTAND_RU_ANIM,	    ASTAND_RU_ANIM_DURALATION 	, true),
        new Anim.SPRITE_ANIMATION( ASTAND_R_ANIM,	    ASTAND_R_ANIM_DURALATION 	, true),
        new Anim.SPRITE_ANIMATION( ASTAND_RD_ANIM,	    ASTAND_RD_ANIM_DURALATION 	, true),
    };
 
}
