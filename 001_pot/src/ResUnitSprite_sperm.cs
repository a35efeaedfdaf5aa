/// <summary>
/// Holds a static, data-only table of sprite animations for one unit type. Each animation is a
/// keyframe array, pairing a time with a pattern number cast from PAT, plus a matching duration
/// field. _animSet packs 30 of these into a public array, and an entry's position is the index used
/// to pick it. Pattern numbers fall into bands: 0–19 walking, 20–59 attacking and 60–63 damage.
/// There are no methods; everything is built by static field initializers, which C# runs in textual
/// order, so every keyframe array and duration must be declared above _animSet or it would be read
/// as null or 0.
/// </summary>
public class ResUnitSprite_sperm
{
    /// <summary>
    /// Generic keyframe times from 0.0 to 1.0. ANIM_FRAME_0 starts the single-frame sets, and
    /// ANIM_FRAME_1 (0.5) times the second keyframe of every ASTAND set.
    /// </summary>
    private const float ANIM_FRAME_0 = 0.0f;
    private const float ANIM_FRAME_1 = 0.5f;
    private const float ANIM_FRAME_2 = 0.8f;
    private const float ANIM_FRAME_3 = 1.0f;

    private const float ANIM_FRAME_STAND_0 = 0.0f;
    private const float ANIM_FRAME_STAND_1 = 0.5f;
    private const float ANIM_FRAME_STAND_2 = 1.0f;

    private const float ANIM_FRAME_MOV_RATE = 1.0f;
    /// <summary>
    /// Walk keyframe times step by 0.08. The walk sets use MOV_0 through MOV_4, giving five keys at
    /// 0.0, 0.08, 0.16, 0.24 and 0.32, so the last key sits one 0.08 step below the 0.4 walk
    /// duration.
    /// </summary>
    private const float ANIM_FRAME_MOV_0 = 0.0f;
    private const float ANIM_FRAME_MOV_1 = 0.08f;
    private const float ANIM_FRAME_MOV_2 = 0.16f;
    private const float ANIM_FRAME_MOV_3 = 0.24f;
    private const float ANIM_FRAME_MOV_4 = 0.32f;
    private const float ANIM_FRAME_MOV_5 = 0.4f;

    /// <summary>
    /// Attack keyframe times step by 0.04. Each attack set uses ATK_0 through ATK_9, giving ten
    /// keys from 0.0 to 0.36, one step short of its 0.4 duration; a set with more frames would need
    /// a longer duration or a smaller step.
    /// </summary>
    private const float ANIM_FRAME_ATK_0 = 0.0f;
    private const float ANIM_FRAME_ATK_1 = 0.04f;
    private const float ANIM_FRAME_ATK_2 = 0.08f;
    private const float ANIM_FRAME_ATK_3 = 0.12f;
    private const float ANIM_FRAME_ATK_4 = 0.16f;
    private const float ANIM_FRAME_ATK_5 = 0.2f;
    private const float ANIM_FRAME_ATK_6 = 0.24f;
    private const float ANIM_FRAME_ATK_7 = 0.28f;
    private const float ANIM_FRAME_ATK_8 = 0.32f;
    private const float ANIM_FRAME_ATK_9 = 0.36f;
    private const float ANIM_FRAME_ATK_10 = 0.4f;

    /// <summary>
    /// Pattern numbers that keyframes carry as plain ints. Members are not declared in value order:
    /// the D attacks are 20–29, L 30–39, R 40–49 and U 50–59, while U is listed first among them,
    /// so a new member needs an explicit number. Values also repeat, which C# allows: RU and RD
    /// equal R, and LU and LD equal L. Casting either name of a pair to int gives the same number.
    /// </summary>
    private enum PAT
    {
          /// <summary>
          /// STAND_0 shares 0 with MOVE_D_0, so every set built on STAND_0 shows the first
          /// downward-walk pattern.
          /// </summary>
          STAND_0=0

        , MOVE_D_0 = 0
        , MOVE_D_1 = 1
        , MOVE_D_2 = 2
        , MOVE_D_3 = 3
        , MOVE_D_4 = 4

        , MOVE_U_0 = 5
        , MOVE_U_1 = 6
        , MOVE_U_2 = 7
        , MOVE_U_3 = 8
        , MOVE_U_4 = 9

        , MOVE_R_0 = 10
        , MOVE_R_1 = 11
        , MOVE_R_2 = 12
        , MOVE_R_3 = 13
        , MOVE_R_4 = 14

        , MOVE_L_0 = 15
        , MOVE_L_1 = 16
        , MOVE_L_2 = 17
        , MOVE_L_3 = 18
        , MOVE_L_4 = 19

        , ATTACK_D_0 = 20
        , ATTACK_D_1 = 21
        , ATTACK_D_2 = 22
        , ATTACK_D_3 = 23
        , ATTACK_D_4 = 24
        , ATTACK_D_5 = 25
        , ATTACK_D_6 = 26
        , ATTACK_D_7 = 27
        , ATTACK_D_8 = 28
        , ATTACK_D_9 = 29

        , ATTACK_U_0 = 50
        , ATTACK_U_1 = 51
        , ATTACK_U_2 = 52
        , ATTACK_U_3 = 53
        , ATTACK_U_4 = 54
        , ATTACK_U_5 = 55
        , ATTACK_U_6 = 56
        , ATTACK_U_7 = 57
        , ATTACK_U_8 = 58
        , ATTACK_U_9 = 59

        , ATTACK_R_0 = 40
        , ATTACK_R_1 = 41
        , ATTACK_R_2 = 42
        , ATTACK_R_3 = 43
        , ATTACK_R_4 = 44
        , ATTACK_R_5 = 45
        , ATTACK_R_6 = 46
        , ATTACK_R_7 = 47
        , ATTACK_R_8 = 48
        , ATTACK_R_9 = 49

        , ATTACK_L_0 = 30
        , ATTACK_L_1 = 31
        , ATTACK_L_2 = 32
        , ATTACK_L_3 = 33
        , ATTACK_L_4 = 34
        , ATTACK_L_5 = 35
        , ATTACK_L_6 = 36
        , ATTACK_L_7 = 37
        , ATTACK_L_8 = 38
        , ATTACK_L_9 = 39

        , ATTACK_RU_0 = 40
        , ATTACK_RU_1 = 41
        , ATTACK_RU_2 = 42
        , ATTACK_RU_3 = 43
        , ATTACK_RU_4 = 44
        , ATTACK_RU_5 = 45
        , ATTACK_RU_6 = 46
        , ATTACK_RU_7 = 47
        , ATTACK_RU_8 = 48
        , ATTACK_RU_9 = 49

        , ATTACK_RD_0 = 40
        , ATTACK_RD_1 = 41
        , ATTACK_RD_2 = 42
        , ATTACK_RD_3 = 43
        , ATTACK_RD_4 = 44
        , ATTACK_RD_5 = 45
        , ATTACK_RD_6 = 46
        , ATTACK_RD_7 = 47
        , ATTACK_RD_8 = 48
        , ATTACK_RD_9 = 49

        , ATTACK_LU_0 = 30
        , ATTACK_LU_1 = 31
        , ATTACK_LU_2 = 32
        , ATTACK_LU_3 = 33
        , ATTACK_LU_4 = 34
        , ATTACK_LU_5 = 35
        , ATTACK_LU_6 = 36
        , ATTACK_LU_7 = 37
        , ATTACK_LU_8 = 38
        , ATTACK_LU_9 = 39

        , ATTACK_LD_0 = 30
        , ATTACK_LD_1 = 31
        , ATTACK_LD_2 = 32
        , ATTACK_LD_3 = 33
        , ATTACK_LD_4 = 34
        , ATTACK_LD_5 = 35
        , ATTACK_LD_6 = 36
        , ATTACK_LD_7 = 37
        , ATTACK_LD_8 = 38
        , ATTACK_LD_9 = 39

        , DAMAGE_U = 61
			, DAMAGE_D = 60
        , DAMAGE_R = 62
        , DAMAGE_L = 63

    }

    /// <summary>
    /// A single keyframe at time 0 showing pattern 0, lasting 0.5; it is entry 0 of _animSet and is
    /// passed true there.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] PICK_ANIM = { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0) };
    private static float PICK_ANIM_DURALATION = 0.5f;

    /// <summary>
    /// STAND_R and STAND_L are identical: each is pattern 0 for 1.0, so facing right or left draws
    /// the same still image.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0) };
    private static float STAND_R_ANIM_DURALATION = 1.0f;

    private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0) };
    private static float STAND_L_ANIM_DURALATION = 1.0f;

    /// <summary>
    /// Damage while standing is one still keyframe, DAMAGE_R (62) or DAMAGE_L (63), for 1.0 and
    /// passed true. DAMAGE_R_ANIM and DAMAGE_L_ANIM show the same two patterns for 0.5 and are
    /// passed false.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.DAMAGE_R) };
    private static float STAND_DMG_R_ANIM_DURALATION = 1.0f;

    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.DAMAGE_L) };
    private static float STAND_DMG_L_ANIM_DURALATION = 1.0f;

    //---------------------------------------------------------
    private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = {
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_MOV_0)	, (int)PAT.MOVE_D_0 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_MOV_1)	, (int)PAT.MOVE_D_1 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_MOV_2)	, (int)PAT.MOVE_D_2 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_MOV_3)	, (int)PAT.MOVE_D_3 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_MOV_4)	, (int)PAT.MOVE_D_4 )
		};
    /// <summary>
    /// WALK_F_ANIM above cycles MOVE_D_0..4, patterns 0–4, so F draws from the D band.
    /// </summary>
    private static float WALK_F_ANIM_DURALATION = 0.4f;

    /// <summary>
    /// Cycles MOVE_L_0..4, patterns 15–19. The walk entries sit in _animSet as F, L, U, R (indices
    /// 5–8), which is not the D, U, R, L order of the enum bands.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = {
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_MOV_0)	, (int)PAT.MOVE_L_0 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_MOV_1)	, (int)PAT.MOVE_L_1 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_MOV_2)	, (int)PAT.MOVE_L_2 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_MOV_3)	, (int)PAT.MOVE_L_3 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_MOV_4)	, (int)PAT.MOVE_L_4 )
		};
    private static float WALK_L_ANIM_DURALATION = 0.4f;

    /// <summary>
    /// Cycles MOVE_U_0..4, patterns 5–9.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = {
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_MOV_0)	, (int)PAT.MOVE_U_0 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_MOV_1)	, (int)PAT.MOVE_U_1 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_MOV_2)	, (int)PAT.MOVE_U_2 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_MOV_3)	, (int)PAT.MOVE_U_3 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_MOV_4)	, (int)PAT.MOVE_U_4 )
		};
    private static float WALK_U_ANIM_DURALATION = 0.4f;

    /// <summary>
    /// Cycles MOVE_R_0..4, patterns 10–14.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = {
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_MOV_0)	, (int)PAT.MOVE_R_0 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_MOV_1)	, (int)PAT.MOVE_R_1 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_MOV_2)	, (int)PAT.MOVE_R_2 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_MOV_3)	, (int)PAT.MOVE_R_3 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_MOV_4)	, (int)PAT.MOVE_R_4 )
		};
    private static float WALK_R_ANIM_DURALATION = 0.4f;

    //---------------------------------------------------------

	private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = {
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_0)	, (int)PAT.ATTACK_R_0 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_1)	, (int)PAT.ATTACK_R_1 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_2)	, (int)PAT.ATTACK_R_2 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_3)	, (int)PAT.ATTACK_R_3 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_4)	, (int)PAT.ATTACK_R_4 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_5)	, (int)PAT.ATTACK_R_5 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_6)	, (int)PAT.ATTACK_R_6 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_7)	, (int)PAT.ATTACK_R_7 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_8)	, (int)PAT.ATTACK_R_8 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_9)	, (int)PAT.ATTACK_R_9, 1 )
		};

    /// <summary>
    /// ATACK_F_ANIM above draws the ATTACK_R band, patterns 40–49, not ATTACK_D (20–29), so its
    /// frames match ATACK_R_ANIM exactly. In every attack set only the tenth keyframe passes the
    /// extra argument 1; keep that on the final entry when adding or removing frames.
    /// </summary>
    private static float ATACK_F_ANIM_DURALATION = 0.4f;

    /// <summary>
    /// LD patterns equal L patterns (30–39), so this set draws the same frames as ATACK_L_ANIM.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = {
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_0)	, (int)PAT.ATTACK_LD_0 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_1)	, (int)PAT.ATTACK_LD_1 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_2)	, (int)PAT.ATTACK_LD_2 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_3)	, (int)PAT.ATTACK_LD_3 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_4)	, (int)PAT.ATTACK_LD_4 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_5)	, (int)PAT.ATTACK_LD_5 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_6)	, (int)PAT.ATTACK_LD_6 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_7)	, (int)PAT.ATTACK_LD_7 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_8)	, (int)PAT.ATTACK_LD_8 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_9)	, (int)PAT.ATTACK_LD_9, 1 )
		};

    private static float ATACK_LD_ANIM_DURALATION = 0.4f;

    /// <summary>
    /// The L attack band, patterns 30–39; LD and LU resolve to these same numbers.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = {
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_0)	, (int)PAT.ATTACK_L_0 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_1)	, (int)PAT.ATTACK_L_1 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_2)	, (int)PAT.ATTACK_L_2 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_3)	, (int)PAT.ATTACK_L_3 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_4)	, (int)PAT.ATTACK_L_4 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_5)	, (int)PAT.ATTACK_L_5 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_6)	, (int)PAT.ATTACK_L_6 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_7)	, (int)PAT.ATTACK_L_7 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_8)	, (int)PAT.ATTACK_L_8 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_9)	, (int)PAT.ATTACK_L_9, 1)
		};

    private static float ATACK_L_ANIM_DURALATION = 0.4f;

    /// <summary>
    /// LU resolves to 30–39 as well, making this the third copy of the L attack frames.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = {
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_0)	, (int)PAT.ATTACK_LU_0 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_1)	, (int)PAT.ATTACK_LU_1 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_2)	, (int)PAT.ATTACK_LU_2 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_3)	, (int)PAT.ATTACK_LU_3 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_4)	, (int)PAT.ATTACK_LU_4 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_5)	, (int)PAT.ATTACK_LU_5 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_6)	, (int)PAT.ATTACK_LU_6 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_7)	, (int)PAT.ATTACK_LU_7 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_8)	, (int)PAT.ATTACK_LU_8 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_9)	, (int)PAT.ATTACK_LU_9, 1)
		};

    private static float ATACK_LU_ANIM_DURALATION = 0.4f;

    /// <summary>
    /// The U attack band, patterns 50–59, is the only direction here with frames of its own; all
    /// others share the L or R band.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = {
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_0)	, (int)PAT.ATTACK_U_0 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_1)	, (int)PAT.ATTACK_U_1 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_2)	, (int)PAT.ATTACK_U_2 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_3)	, (int)PAT.ATTACK_U_3 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_4)	, (int)PAT.ATTACK_U_4 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_5)	, (int)PAT.ATTACK_U_5 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_6)	, (int)PAT.ATTACK_U_6 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_7)	, (int)PAT.ATTACK_U_7 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_8)	, (int)PAT.ATTACK_U_8 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_9)	, (int)PAT.ATTACK_U_9, 1)
		};

    private static float ATACK_U_ANIM_DURALATION = 0.4f;

    /// <summary>
    /// RU resolves to the R band, 40–49.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = {
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_0)	, (int)PAT.ATTACK_RU_0 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_1)	, (int)PAT.ATTACK_RU_1 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_2)	, (int)PAT.ATTACK_RU_2 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_3)	, (int)PAT.ATTACK_RU_3 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_4)	, (int)PAT.ATTACK_RU_4 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_5)	, (int)PAT.ATTACK_RU_5 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_6)	, (int)PAT.ATTACK_RU_6 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_7)	, (int)PAT.ATTACK_RU_7 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_8)	, (int)PAT.ATTACK_RU_8 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_9)	, (int)PAT.ATTACK_RU_9, 1)
		};

    private static float ATACK_RU_ANIM_DURALATION = 0.4f;

    /// <summary>
    /// The R attack band, 40–49, shared by the F, RU and RD attack sets.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = {
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_0)	, (int)PAT.ATTACK_R_0 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_1)	, (int)PAT.ATTACK_R_1 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_2)	, (int)PAT.ATTACK_R_2 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_3)	, (int)PAT.ATTACK_R_3 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_4)	, (int)PAT.ATTACK_R_4 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_5)	, (int)PAT.ATTACK_R_5 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_6)	, (int)PAT.ATTACK_R_6 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_7)	, (int)PAT.ATTACK_R_7 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_8)	, (int)PAT.ATTACK_R_8 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_9)	, (int)PAT.ATTACK_R_9, 1)
		};

    private static float ATACK_R_ANIM_DURALATION = 0.4f;

    /// <summary>
    /// RD resolves to 40–49, so attacks F, RU, R and RD all draw identical frames.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = {
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_0)	, (int)PAT.ATTACK_RD_0 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_1)	, (int)PAT.ATTACK_RD_1 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_2)	, (int)PAT.ATTACK_RD_2 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_3)	, (int)PAT.ATTACK_RD_3 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_4)	, (int)PAT.ATTACK_RD_4 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_5)	, (int)PAT.ATTACK_RD_5 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_6)	, (int)PAT.ATTACK_RD_6 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_7)	, (int)PAT.ATTACK_RD_7 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_8)	, (int)PAT.ATTACK_RD_8 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_9)	, (int)PAT.ATTACK_RD_9, 1)
		};

    private static float ATACK_RD_ANIM_DURALATION = 0.4f;

    //---------------------------------------------------------

    private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = {
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_0)	, (int)PAT.ATTACK_R_0 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_1)	, (int)PAT.ATTACK_R_9 ),
		};

    /// <summary>
    /// Each ASTAND set holds two keys: the first attack pattern of its direction at 0.0 and the
    /// last at 0.5 (ANIM_FRAME_1), over 1.0. For F that is pattern 40 and then pattern 49.
    /// </summary>
    private static float ASTAND_F_ANIM_DURALATION = 1.0f;

    /// <summary>
    /// LD resolves to the L band: pattern 30 at 0.0, then 39 at 0.5.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = {
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_0)	, (int)PAT.ATTACK_LD_0 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_1)	, (int)PAT.ATTACK_LD_9)
		};

    private static float ASTAND_LD_ANIM_DURALATION = 1.0f;

    /// <summary>
    /// Pattern 30 at 0.0, then 39 at 0.5; the same two keys as ASTAND_LD and ASTAND_LU.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = {
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_0)	, (int)PAT.ATTACK_L_0 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_1)	, (int)PAT.ATTACK_L_9 )
		};

    private static float ASTAND_L_ANIM_DURALATION =1.0f;

    /// <summary>
    /// Also 30 then 39, because LU shares the L band.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = {
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_0)	, (int)PAT.ATTACK_LU_0 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_1)	, (int)PAT.ATTACK_LU_9 )
		};

    private static float ASTAND_LU_ANIM_DURALATION =1.0f;

    /// <summary>
    /// Pattern 50 at 0.0, then 59 at 0.5, the only ASTAND set using the U band.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = {
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_0)	, (int)PAT.ATTACK_U_0 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_1)	, (int)PAT.ATTACK_U_9 )
		};

    private static float ASTAND_U_ANIM_DURALATION =1.0f;

    /// <summary>
    /// RU shares the R band: 40 then 49.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = {
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_0)	, (int)PAT.ATTACK_RU_0 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_1)	, (int)PAT.ATTACK_RU_9 )
		};

    private static float ASTAND_RU_ANIM_DURALATION = 1.0f;

    /// <summary>
    /// Pattern 40, then 49; the same two keys as ASTAND_F, ASTAND_RU and ASTAND_RD.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = {
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_0)	, (int)PAT.ATTACK_R_0 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_1)	, (int)PAT.ATTACK_R_9 )
		};

    private static float ASTAND_R_ANIM_DURALATION = 1.0f;

    /// <summary>
    /// RD shares the R band: 40 then 49.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = {
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_ATK_0)	, (int)PAT.ATTACK_RD_0 ),
			new Anim.SPRITE_KEYFRAME(( ANIM_FRAME_1)	, (int)PAT.ATTACK_RD_9 )
		};

    private static float ASTAND_RD_ANIM_DURALATION = 1.0f;

    //---------------------------------------------------------

    private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = { new Anim.SPRITE_KEYFRAME(0, (int)PAT.DAMAGE_R) };
    /// <summary>
    /// A single damage frame lasts 0.5, half the 1.0 used by the standing-damage sets.
    /// </summary>
    private static float DAMAGE_R_ANIM_DURALATION = 0.5f;

    /// <summary>
    /// The damage sets write their keyframe time as the literal 0, the same value as ANIM_FRAME_0.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = { new Anim.SPRITE_KEYFRAME(0, (int)PAT.DAMAGE_L) };
    private static float DAMAGE_L_ANIM_DURALATION = 0.5f;

    /// <summary>
    /// DEAD, WIN and SKIL all show pattern 0, the first downward-walk pattern, as one keyframe.
    /// They differ only in duration (1.20, 2.0 and 0.5) and in their position in _animSet.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = { new Anim.SPRITE_KEYFRAME(0, (int)PAT.STAND_0) };
    private static float DEAD_ANIM_DURALATION = 1.20f;

    private static Anim.SPRITE_KEYFRAME[] WIN_ANIM = { new Anim.SPRITE_KEYFRAME(0, (int)PAT.STAND_0) };
    private static float WIN_ANIM_DURALATION = 2.0f;

    private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM = { new Anim.SPRITE_KEYFRAME(0, (int)PAT.STAND_0) };
    private static float SKIL_ANIM_DURALATION = 0.5f;

    /// <summary>
    /// There are 30 entries, and the trailing numbers give their positions 0–29. The compiler does
    /// not check those numbers, so inserting or reordering entries shifts every later index; add
    /// new entries at the end instead. The third argument is true for entries 0–8 and 22–29 (pick,
    /// stand, standing damage, walk, ASTAND) and false for 9–21 (attack, damage, dead, win, skill).
    /// The attack entries 9–16 and ASTAND entries 22–29 follow the same direction order, F, LD, L,
    /// LU, U, RU, R, RD. So each direction's ASTAND index is its attack index plus 13: 9 becomes 22
    /// for F, and 16 becomes 29 for RD.
    /// </summary>
    public static Anim.SPRITE_ANIMATION[] _animSet = new Anim.SPRITE_ANIMATION[]
		{
		    new Anim.SPRITE_ANIMATION(PICK_ANIM			, PICK_ANIM_DURALATION			, true)		// 0
			,new Anim.SPRITE_ANIMATION(STAND_R_ANIM		, STAND_R_ANIM_DURALATION		, true)		// 1
			,new Anim.SPRITE_ANIMATION(STAND_L_ANIM		, STAND_L_ANIM_DURALATION		, true)		// 2
			,new Anim.SPRITE_ANIMATION(STAND_DMG_R_ANIM	, STAND_DMG_R_ANIM_DURALATION	, true)		// 3
			,new Anim.SPRITE_ANIMATION(STAND_DMG_L_ANIM	, STAND_DMG_L_ANIM_DURALATION	, true)		// 4

			,new Anim.SPRITE_ANIMATION(WALK_F_ANIM		, WALK_F_ANIM_DURALATION		, true)		// 5
			,new Anim.SPRITE_ANIMATION(WALK_L_ANIM		, WALK_L_ANIM_DURALATION		, true)		// 6
			,new Anim.SPRITE_ANIMATION(WALK_U_ANIM		, WALK_U_ANIM_DURALATION		, true)		// 7
			,new Anim.SPRITE_ANIMATION(WALK_R_ANIM		, WALK_R_ANIM_DURALATION		, true)		// 8

			, new Anim.SPRITE_ANIMATION(ATACK_F_ANIM	, ATACK_F_ANIM_DURALATION	, false)		// 9
			, new Anim.SPRITE_ANIMATION(ATACK_LD_ANIM	, ATACK_LD_ANIM_DURALATION	, false)		// 10
			, new Anim.SPRITE_ANIMATION(ATACK_L_ANIM	, ATACK_L_ANIM_DURALATION	, false)		// 11
			, new Anim.SPRITE_ANIMATION(ATACK_LU_ANIM	, ATACK_LU_ANIM_DURALATION	, false)		// 12
			, new Anim.SPRITE_ANIMATION(ATACK_U_ANIM	, ATACK_U_ANIM_DURALATION	, false)		// 13
			, new Anim.SPRITE_ANIMATION(ATACK_RU_ANIM	, ATACK_RU_ANIM_DURALATION	, false)		// 14
			, new Anim.SPRITE_ANIMATION(ATACK_R_ANIM	, ATACK_R_ANIM_DURALATION	, false)		// 15
			, new Anim.SPRITE_ANIMATION(ATACK_RD_ANIM	, ATACK_RD_ANIM_DURALATION	, false)		// 16
			, new Anim.SPRITE_ANIMATION(DAMAGE_R_ANIM	, DAMAGE_R_ANIM_DURALATION	, false)		// 17
			, new Anim.SPRITE_ANIMATION(DAMAGE_L_ANIM	, DAMAGE_L_ANIM_DURALATION	, false)		// 18
			, new Anim.SPRITE_ANIMATION(DEAD_ANIM		, DEAD_ANIM_DURALATION		, false)		// 19
			, new Anim.SPRITE_ANIMATION(WIN_ANIM		, WIN_ANIM_DURALATION		, false)		// 20

			, new Anim.SPRITE_ANIMATION(SKIL_ANIM		, SKIL_ANIM_DURALATION		, false)		// 21

			, new Anim.SPRITE_ANIMATION(ASTAND_F_ANIM	, ASTAND_F_ANIM_DURALATION	, true)		// 22
			, new Anim.SPRITE_ANIMATION(ASTAND_LD_ANIM	, ASTAND_LD_ANIM_DURALATION	, true)		// 23
			, new Anim.SPRITE_ANIMATION(ASTAND_L_ANIM	, ASTAND_L_ANIM_DURALATION	, true)		// 24
			, new Anim.SPRITE_ANIMATION(ASTAND_LU_ANIM	, ASTAND_LU_ANIM_DURALATION	, true)		// 25
			, new Anim.SPRITE_ANIMATION(ASTAND_U_ANIM	, ASTAND_U_ANIM_DURALATION	, true)		// 26
			, new Anim.SPRITE_ANIMATION(ASTAND_RU_ANIM	, ASTAND_RU_ANIM_DURALATION	, true)		// 27
			, new Anim.SPRITE_ANIMATION(ASTAND_R_ANIM	, ASTAND_R_ANIM_DURALATION	, true)		// 28
			, new Anim.SPRITE_ANIMATION(ASTAND_RD_ANIM	, ASTAND_RD_ANIM_DURALATION	, true)		// 29

		};

}
