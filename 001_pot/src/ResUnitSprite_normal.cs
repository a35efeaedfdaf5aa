/// <summary>
/// Holds one fixed table of sprite animations for a unit, built entirely from static data and with
/// no methods. Each animation is a keyframe array paired with a duration. A keyframe holds a time
/// offset, an integer frame number and, on some keys, a third value. All the animations are
/// gathered into the public _animSet array, each with a boolean flag. Keyframe times come from
/// shared float constants, so sets of the same kind, such as the eight attack directions, stay in
/// step. An animation's position in _animSet is the only thing that identifies it, so the order of
/// entries matters to anything that indexes it.
/// </summary>
public class ResUnitSprite_normal
{
    /// <summary>
    /// ANIM_FRAME_0 is the start time of the single-key pick and damage animations.
    /// </summary>
    private const float ANIM_FRAME_0 = 0.0f;
    private const float ANIM_FRAME_1 = 0.5f;
    private const float ANIM_FRAME_2 = 0.8f;
    private const float ANIM_FRAME_3 = 1.0f;

    /// <summary>
    /// Stand timing puts keys at 0 and 0.5 inside a 1.0 duration, so each of the two stand frames
    /// gets half the cycle. ANIM_FRAME_STAND_2 serves as the duration of the attack-stand sets.
    /// </summary>
    private const float ANIM_FRAME_STAND_0 = 0.0f;
    private const float ANIM_FRAME_STAND_1 = 0.5f;
    private const float ANIM_FRAME_STAND_2 = 1.0f;

    private const float ANIM_FRAME_MOV_RATE = 1.0f;
    /// <summary>
    /// Walk timing puts keys at 0 and 0.2, and ANIM_FRAME_MOV_2 (0.4) is reused as the duration of
    /// every walk set, so each of the two walk frames takes 0.2 of the 0.4 cycle.
    /// </summary>
    private const float ANIM_FRAME_MOV_0 = 0.0f;
    private const float ANIM_FRAME_MOV_1 = 0.2f;
    private const float ANIM_FRAME_MOV_2 = 0.4f;

    /// <summary>
    /// Attack timing puts keys at 0.06, 0.08 and 0.154, and ANIM_FRAME_ATK_3 (0.294) is the
    /// duration of all eight attack sets. The first key starts at 0.06 rather than 0, and the last
    /// key leaves 0.294 - 0.154 = 0.14 after it.
    /// </summary>
    private const float ANIM_FRAME_ATK_0 = 0.06f;
    private const float ANIM_FRAME_ATK_1 = 0.08f;
    private const float ANIM_FRAME_ATK_2 = 0.154f;
    private const float ANIM_FRAME_ATK_3 = 0.294f;

    /// <summary>
    /// A single keyframe at time 0 showing frame 0 over a 0.5 duration.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] PICK_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,0),
    };
    private static float PICK_ANIM_DURALATION = 0.5f;

    /// <summary>
    /// Right and left stand use frames 1-2 and 3-4. The damaged stand variants below share this
    /// timing with frames 47-48 and 49-50.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,2),
    };
    private static float STAND_R_ANIM_DURALATION = 1.0f;

    private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,4),
    };
    private static float STAND_L_ANIM_DURALATION = 1.0f;

    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,47),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,48),
    };
    private static float STAND_DMG_R_ANIM_DURALATION = 1.0f;

    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,49),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,50),
    };
    private static float STAND_DMG_L_ANIM_DURALATION = 1.0f;

    /// <summary>
    /// Each of the four walk directions is a pair of consecutive frames: forward 5-6, left 7-8, up
    /// 9-10, right 11-12.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0,5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1,6),
    };
    private static float WALK_F_ANIM_DURALATION = ANIM_FRAME_MOV_2;

    private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0,7),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1,8),
    };
    private static float WALK_L_ANIM_DURALATION = ANIM_FRAME_MOV_2;

    private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0,9),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1,10),
    };
    private static float WALK_U_ANIM_DURALATION = ANIM_FRAME_MOV_2;

    private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0,11),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1,12),
    };
    private static float WALK_R_ANIM_DURALATION = ANIM_FRAME_MOV_2;

    /// <summary>
    /// The eight attack directions occupy frames 13-36 in runs of three, from forward 13-15 and
    /// left-down 16-18 through to right-down 34-36. Only the third key of each run carries the
    /// extra argument 1.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,13),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,14),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,15,1),
    };
    private static float ATACK_F_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,16),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,17),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,18,1),
    };
    private static float ATACK_LD_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,19),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,20),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,21,1),
    };
    private static float ATACK_L_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,22),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,23),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,24,1),
    };
    private static float ATACK_LU_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,25),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,26),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,27,1),
    };
    private static float ATACK_U_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,28),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,29),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,30,1),
    };
    private static float ATACK_RU_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,31),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,32),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,33,1),
    };
    private static float ATACK_R_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,34),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,35),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,36,1),
    };
    private static float ATACK_RD_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    /// <summary>
    /// Each attack-stand set reuses the first and third frames of the matching attack run and skips
    /// the middle one; forward, for example, uses 13 and 15 out of 13-15. Renumbering an attack run
    /// means renumbering its attack-stand set to keep the pair matched.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,13),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,15),
    };
    private static float ASTAND_F_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,16),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,18),
    };
    private static float ASTAND_LD_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,19),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,21),
    };
    private static float ASTAND_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,22),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,24),
    };
    private static float ASTAND_LU_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,25),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,27),
    };
    private static float ASTAND_U_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,28),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,30),
    };
    private static float ASTAND_RU_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,31),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,33),
    };
    private static float ASTAND_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,34),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,36),
    };
    private static float ASTAND_RD_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// <summary>
    /// Each damage set is one keyframe held from time 0 for 0.5: frame 37 for right and frame 38
    /// for left.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,37),
    };
    private static float DAMAGE_R_ANIM_DURALATION = 0.5f;

    private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,38),
    };
    private static float DAMAGE_L_ANIM_DURALATION = 0.5f;

    /// <summary>
    /// Eighteen keys show frames 0 through 17 in order, one every 0.1.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(0,0),
        new Anim.SPRITE_KEYFRAME(0.1f,1),
        new Anim.SPRITE_KEYFRAME(0.2f,2),
        new Anim.SPRITE_KEYFRAME(0.3f,3),
        new Anim.SPRITE_KEYFRAME(0.4f,4),
        new Anim.SPRITE_KEYFRAME(0.5f,5),
        new Anim.SPRITE_KEYFRAME(0.6f,6),
        new Anim.SPRITE_KEYFRAME(0.7f,7),
        new Anim.SPRITE_KEYFRAME(0.8f,8),
        new Anim.SPRITE_KEYFRAME(0.9f,9),
        new Anim.SPRITE_KEYFRAME(1.0f,10),
        new Anim.SPRITE_KEYFRAME(1.1f,11),
        new Anim.SPRITE_KEYFRAME(1.2f,12),
        new Anim.SPRITE_KEYFRAME(1.3f,13),
        new Anim.SPRITE_KEYFRAME(1.4f,14),
        new Anim.SPRITE_KEYFRAME(1.5f,15),
        new Anim.SPRITE_KEYFRAME(1.6f,16),
        new Anim.SPRITE_KEYFRAME(1.7f,17),
    };
    /// <summary>
    /// 1.8 equals 18 keys × 0.1, so the last key at 1.7 gets the same 0.1 span as every other key.
    /// </summary>
    private static float DEAD_ANIM_DURALATION = 1.8f;

    /// <summary>
    /// Times are in thirtieths. Frames 5, 3, 7, 22, 9, 28, 11, 1 play one per 1/30, and that run
    /// happens twice, from 0 to 15/30. Frame 5 then comes at 16/30 with the extra 0.25f argument.
    /// After that the gaps grow to 3, 3, 6, 1 and 1 thirtieths, ending on frame 5 at 30/30 = 1.0.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WIN_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(0f,5),
        new Anim.SPRITE_KEYFRAME(1f/30,3),
        new Anim.SPRITE_KEYFRAME(2f/30,7),
        new Anim.SPRITE_KEYFRAME(3f/30,22),
        new Anim.SPRITE_KEYFRAME(4f/30,9),
        new Anim.SPRITE_KEYFRAME(5f/30,28),
        new Anim.SPRITE_KEYFRAME(6f/30,11),
        new Anim.SPRITE_KEYFRAME(7f/30,1),
        new Anim.SPRITE_KEYFRAME(8f/30,5),
        new Anim.SPRITE_KEYFRAME(9f/30,3),
        new Anim.SPRITE_KEYFRAME(10f/30,7),
        new Anim.SPRITE_KEYFRAME(11f/30,22),
        new Anim.SPRITE_KEYFRAME(12f/30,9),
        new Anim.SPRITE_KEYFRAME(13f/30,28),
        new Anim.SPRITE_KEYFRAME(14f/30,11),
        new Anim.SPRITE_KEYFRAME(15f/30,1),
        new Anim.SPRITE_KEYFRAME(16f/30,5,0.25f),
        new Anim.SPRITE_KEYFRAME(19f/30,5),
        new Anim.SPRITE_KEYFRAME(22f/30,13),
        new Anim.SPRITE_KEYFRAME(28f/30,14),
        new Anim.SPRITE_KEYFRAME(29f/30,15),
        new Anim.SPRITE_KEYFRAME(30f/30,5),
    };
    /// <summary>
    /// The last win key sits at 1.0, so half of this 2.0 duration lies after it.
    /// </summary>
    private static float WIN_ANIM_DURALATION = 2.0f;

    /// <summary>
    /// Also timed in thirtieths and built mostly from frame numbers in the attack range. One key
    /// per 1/30 runs up to frame 5 at 8/30. Frame 5 repeats at 9/30 with the 0.25f argument, and
    /// the set ends on frame 15 at 11/30 ≈ 0.367.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(0f,15),
        new Anim.SPRITE_KEYFRAME(1f/30,13),
        new Anim.SPRITE_KEYFRAME(2f/30,16),
        new Anim.SPRITE_KEYFRAME(3f/30,20),
        new Anim.SPRITE_KEYFRAME(4f/30,23),
        new Anim.SPRITE_KEYFRAME(5f/30,30),
        new Anim.SPRITE_KEYFRAME(6f/30,33),
        new Anim.SPRITE_KEYFRAME(7f/30,36),
        new Anim.SPRITE_KEYFRAME(8f/30,5),
        new Anim.SPRITE_KEYFRAME(9f/30,5,0.25f),
        new Anim.SPRITE_KEYFRAME(11f/30,15),
    };
    /// <summary>
    /// About 0.133 of this 0.5 duration remains after the last key at 11/30.
    /// </summary>
    private static float SKIL_ANIM_DURALATION = 0.5f;

    /// <summary>
    /// This field must stay below every keyframe array and duration field, because static field
    /// initializers run in textual order and moving it above them would capture null arrays and
    /// zero durations. Indices: 0 pick, 1-2 stand, 3-4 damaged stand, 5-8 walk, 9-16 attacks, 17-18
    /// damage, 19 dead, 20 win, 21 skill, 22-29 attack-stand. The flag is true for pick, stand,
    /// walk and attack-stand entries and false for the rest. Inserting an entry shifts every later
    /// index.
    /// </summary>
    public static Anim.SPRITE_ANIMATION[] _animSet =
    {
        new Anim.SPRITE_ANIMATION(PICK_ANIM,PICK_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(STAND_R_ANIM,STAND_R_ANIM_DURALATION,true),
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
