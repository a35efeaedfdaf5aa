/// <summary>
/// Holds the sprite animation table for one unit type. Each keyframe array pairs a time in seconds
/// with a sprite index, and a separate duration goes with each array. _animSet wraps each pair into
/// an Anim.SPRITE_ANIMATION together with a flag. All of it is built once by static initializers,
/// which C# runs in textual order, so every array and duration is set before _animSet is built.
/// Entries are told apart only by their position in _animSet, so inserting or reordering entries
/// shifts every index after that point.
/// </summary>
public class ResUnitSprite_mage
{
    /// <summary>
    /// Shared key times in seconds. ANIM_FRAME_0 starts almost every array, and 0.5 and 1.0 serve
    /// as the half and full durations for the pick, damage and stand sets.
    /// </summary>
    private const float ANIM_FRAME_0 = 0.0f;
    private const float ANIM_FRAME_1 = 0.5f;
    private const float ANIM_FRAME_2 = 0.8f;
    private const float ANIM_FRAME_3 = 1.0f;

    /// <summary>
    /// ANIM_FRAME_STAND_1 is the time the second sprite starts in every two-frame stand,
    /// damaged-stand and attack-stand set, which is halfway through their 1.0-second duration.
    /// </summary>
    private const float ANIM_FRAME_STAND_0 = 0.0f;
    private const float ANIM_FRAME_STAND_1 = 0.5f;
    private const float ANIM_FRAME_STAND_2 = 1.0f;

    /// <summary>
    /// Each walk set shows its first sprite at MOV_0 and its second at MOV_1, with MOV_2 as the
    /// cycle length. Each sprite therefore stays 0.2 seconds, and a two-sprite step takes 0.4.
    /// </summary>
    private const float ANIM_FRAME_MOV_RATE = 1.0f;
    private const float ANIM_FRAME_MOV_0 = 0.0f;
    private const float ANIM_FRAME_MOV_1 = 0.2f;
    private const float ANIM_FRAME_MOV_2 = 0.4f;


    /// <summary>
    /// Every attack set keys its sprites at 0.06, 0.08 and 0.154 over a length of 0.294. The
    /// sprites therefore last 0.02, 0.074 and then 0.14 seconds (0.294 - 0.154) to the end.
    /// </summary>
    private const float ANIM_FRAME_ATK_0 = 0.06f;
    private const float ANIM_FRAME_ATK_1 = 0.08f;
    private const float ANIM_FRAME_ATK_2 = 0.154f;
    private const float ANIM_FRAME_ATK_3 = 0.294f;

    // 준비 
    static Anim.SPRITE_KEYFRAME[] PICK_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 0)
    };
    /// <summary>
    /// The pick set has a single key, sprite 0, held over a 0.5-second duration.
    /// </summary>
    static float PICK_ANIM_DURALATION = ANIM_FRAME_1;

    // 기본 오른쪽  
    static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1 , 2)
    };
    /// <summary>
    /// The right stand alternates sprites 1 and 2, switching at 0.5 of a 1.0-second cycle.
    /// </summary>
    static float STAND_R_ANIM_DURALATION = ANIM_FRAME_3;

    // 기본 왼쪽 
    static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1 , 4)
    };
    /// <summary>
    /// The left stand uses the same timing as the right one, with sprites 3 and 4.
    /// </summary>
    static float STAND_L_ANIM_DURALATION = ANIM_FRAME_3;

    // 데미지 오른쪽  
    static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 47),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1 , 48)
    };
    /// <summary>
    /// The damaged right stand uses the same timing as the normal stand but with sprites 47 and 48,
    /// so switching between the two keeps the same rhythm.
    /// </summary>
    static float STAND_DMG_R_ANIM_DURALATION = ANIM_FRAME_3;

    // 데미지 왼쪽 
    static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 49),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1 , 50)
    };
    /// <summary>
    /// The damaged left stand uses sprites 49 and 50 with the same half-second switch.
    /// </summary>
    static float STAND_DMG_L_ANIM_DURALATION = ANIM_FRAME_3;
    
    // 이동 앞  
    static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1 , 6)
    };
    /// <summary>
    /// The front walk uses sprites 5 and 6. The four walk sets take consecutive pairs from 5 to 12
    /// in the order F, L, U, R, which is also their order in _animSet.
    /// </summary>
    static float WALK_F_ANIM_DURALATION = ANIM_FRAME_MOV_2;

    // 이동 왼쪽 
    static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 7),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1 , 8)
    };
    /// <summary>
    /// The left walk uses sprites 7 and 8.
    /// </summary>
    static float WALK_L_ANIM_DURALATION = ANIM_FRAME_MOV_2;

    // 이동 위
    static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 9),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1 , 10)
    };
    /// <summary>
    /// The upward walk uses sprites 9 and 10.
    /// </summary>
    static float WALK_U_ANIM_DURALATION = ANIM_FRAME_MOV_2;
    
    // 이동 오른쪽 
    static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 11),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1 , 12)
    };
    /// <summary>
    /// The right walk uses sprites 11 and 12.
    /// </summary>
    static float WALK_R_ANIM_DURALATION = ANIM_FRAME_MOV_2;

    // 공격 앞 
    static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 13),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1 , 14),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2 ,15, 1),
    };
    /// <summary>
    /// The front attack uses sprites 13 to 15. Its final key passes a third argument of 1, as every
    /// attack set does on its last key; what that argument does is defined by Anim.SPRITE_KEYFRAME.
    /// </summary>
    static float ATACK_F_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    // 공격 왼쪽 
    static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 16),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1 , 17),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2 ,18, 1)
    };
    /// <summary>
    /// The eight attack sets take consecutive triples from 13 through 36 in the order F, LD, L, LU,
    /// U, RU, R, RD, the same order they have in _animSet. This one uses 16 to 18.
    /// </summary>
    static float ATACK_LD_ANIM_DURALATION = ANIM_FRAME_ATK_3;
    
    // 공격 왼쪽 
    static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 19),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1 , 20),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2 ,21, 1),
    };
    /// <summary>
    /// The L attack uses sprites 19 to 21.
    /// </summary>
    static float ATACK_L_ANIM_DURALATION = ANIM_FRAME_ATK_3;
    
    // 공격 왼쪽 
    static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 22),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1 , 23),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2 ,24, 1),
    };
    /// <summary>
    /// The LU attack uses sprites 22 to 24.
    /// </summary>
    static float ATACK_LU_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    // 공격 위 
    static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 25),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1 , 26),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2 ,27, 1),
    };
    /// <summary>
    /// The U attack uses sprites 25 to 27.
    /// </summary>
    static float ATACK_U_ANIM_DURALATION = ANIM_FRAME_ATK_3;
    
    // 공격 오른쪽 
    static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 28),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1 , 29),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2 ,30, 1),
    };
    /// <summary>
    /// The RU attack uses sprites 28 to 30.
    /// </summary>
    static float ATACK_RU_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    // 공격 오른쪽 
    static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 31),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1 , 32),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2 ,33, 1),
    };
    /// <summary>
    /// The R attack uses sprites 31 to 33.
    /// </summary>
    static float ATACK_R_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    // 공격 오른쪽 
    static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 34),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1 , 35),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2 ,36, 1),
    };
    /// <summary>
    /// The RD attack uses sprites 34 to 36, the last triple of the attack range.
    /// </summary>
    static float ATACK_RD_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    // 기본 앞  
    static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 13),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1 , 15)
    };
    /// <summary>
    /// The front attack stand reuses the first and last sprites of the front attack (13 and 15),
    /// skips 14, and alternates them at 0.5 over 1.0 second. If attack sprite numbers change, these
    /// pairs must change with them.
    /// </summary>
    static float ASTAND_F_ANIM_DURALATION = ANIM_FRAME_3;


    // 기본 왼쪽 
    static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 16),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1 , 18)
    };
    /// <summary>
    /// The LD attack stand uses the LD attack's first and last sprites, 16 and 18.
    /// </summary>
    static float ASTAND_LD_ANIM_DURALATION = ANIM_FRAME_3;

    // 기본 왼쪽 
    static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 19),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1 , 21)
    };
    /// <summary>
    /// The L attack stand uses 19 and 21.
    /// </summary>
    static float ASTAND_L_ANIM_DURALATION = ANIM_FRAME_3;

    // 기본 왼쪽 
    static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 22),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1 , 24)
    };
    /// <summary>
    /// The LU attack stand uses 22 and 24.
    /// </summary>
    static float ASTAND_LU_ANIM_DURALATION = ANIM_FRAME_3;

    // 기본 위  
    static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 25),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1 , 27)
    };
    /// <summary>
    /// The U attack stand uses 25 and 27.
    /// </summary>
    static float ASTAND_U_ANIM_DURALATION = ANIM_FRAME_3;

    // 기본 오른쪽 
    static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 28),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1 , 30)
    };
    /// <summary>
    /// The RU attack stand uses 28 and 30.
    /// </summary>
    static float ASTAND_RU_ANIM_DURALATION = ANIM_FRAME_3;

    // 기본 오른쪽 
    static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 31),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1 , 33)
    };
    /// <summary>
    /// The R attack stand uses 31 and 33.
    /// </summary>
    static float ASTAND_R_ANIM_DURALATION = ANIM_FRAME_3;

    // 기본 오른쪽 
    static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 34),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1 , 36)
    };
    /// <summary>
    /// The RD attack stand uses 34 and 36.
    /// </summary>
    static float ASTAND_RD_ANIM_DURALATION = ANIM_FRAME_3;

    // 데미지 오른쪽 
    static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 37),
    };
    /// <summary>
    /// The right damage set holds the single sprite 37 for 0.5 seconds. This index is separate from
    /// the damaged-stand sprites 47 to 50.
    /// </summary>
    static float DAMAGE_R_ANIM_DURALATION = ANIM_FRAME_1;

    // 데미지 왼쪽 
    static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 38),
    };
    /// <summary>
    /// The left damage set holds sprite 38 for 0.5 seconds.
    /// </summary>
    static float DAMAGE_L_ANIM_DURALATION = ANIM_FRAME_1;


    // 죽음
    static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.1f, 1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.2f, 2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.3f, 3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.4f, 4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.5f, 5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.6f, 6),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.7f, 7),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.8f, 8),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.9f, 9),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+1f, 10),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+1.1f, 11),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+1.2f, 12),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+1.3f, 13),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+1.4f, 14),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+1.5f, 15),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+1.6f, 16),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+1.7f, 17),
    };
    /// <summary>
    /// The death set steps through sprites 0 to 17 every 0.1 seconds, with the last key at 1.7. The
    /// duration is 1.0 + 0.8 = 1.8, so sprite 17 also gets 0.1 seconds. These are the same index
    /// numbers the pick, stand and walk sets use.
    /// </summary>
    static float DEAD_ANIM_DURALATION = ANIM_FRAME_3 + 0.8f;


    // 스틱 승리 포즈 
    static Anim.SPRITE_KEYFRAME[] WIN_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.033333335f, 3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.06666667f, 7),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.10000001f, 22),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.13333334f, 9),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.16666667f, 28),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.20000002f, 11),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.23333335f, 1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.26666668f, 5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.3f, 3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.33333334f, 7),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.36666667f, 22),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.40000004f, 9),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.43333337f, 28),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.4666667f, 11),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.5f, 1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.53333336f, 5, 0.25f),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.6333334f, 5),        
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.73333335f, 13),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.9333334f, 14),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.9666667f,15),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+1,5)
    };
    /// <summary>
    /// Win keys fall on thirtieths of a second. From 0 to 0.5 the first 16 keys cycle twice through
    /// sprites 5, 3, 7, 22, 9, 28, 11, 1. Sprite 5 then appears with an extra 0.25 argument at
    /// about 0.533 and again at 0.633, followed by 13, 14 and 15 and a return to 5 at 1.0. The
    /// duration is 2, so a further second follows that last key.
    /// </summary>
    static float WIN_ANIM_DURALATION = ANIM_FRAME_0 + 2;


    // 스킬 발동  
    static Anim.SPRITE_KEYFRAME[] SKIL_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 15),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.033333335f, 13),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.06666667f, 16),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.10000001f, 20),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.13333334f, 23),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.16666667f, 30),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.20000002f, 33),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.23333335f, 36),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.26666668f, 5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.3f, 5, 0.25f),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0+0.36666667f,15),
    };
    /// <summary>
    /// The skill set runs sprites 15, 13, 16, 20, 23, 30, 33, 36 one per thirtieth up to about
    /// 0.233. It then shows sprite 5 at 0.267, sprite 5 with the extra 0.25 argument at 0.3, and
    /// sprite 15 at 0.367, all within a 0.5-second duration.
    /// </summary>
    static float SKIL_ANIM_DURALATION = ANIM_FRAME_0 + 0.5f;


    /// <summary>
    /// There are 30 entries: 0 is pick, 1-2 stand R/L, 3-4 damaged stand, 5-8 walk, 9-16 attacks,
    /// 17-18 damage, 19 death, 20 win, 21 skill and 22-29 attack stands. The flag is true for pick,
    /// stand, walk and attack-stand entries and false for the rest. This field must stay below
    /// every array and duration, because moved above them it would be built from null arrays and 0
    /// durations.
    /// </summary>
    public static Anim.SPRITE_ANIMATION[] _animSet = new Anim.SPRITE_ANIMATION[]
    {
        new Anim.SPRITE_ANIMATION(PICK_ANIM, PICK_ANIM_DURALATION ,  true),
        new Anim.SPRITE_ANIMATION(STAND_R_ANIM, STAND_R_ANIM_DURALATION , true),
        new Anim.SPRITE_ANIMATION(STAND_L_ANIM, STAND_L_ANIM_DURALATION , true),
        new Anim.SPRITE_ANIMATION(STAND_DMG_R_ANIM, STAND_DMG_R_ANIM_DURALATION , true),
        new Anim.SPRITE_ANIMATION(STAND_DMG_L_ANIM, STAND_DMG_L_ANIM_DURALATION , true),
        new Anim.SPRITE_ANIMATION(WALK_F_ANIM, WALK_F_ANIM_DURALATION , true),
        new Anim.SPRITE_ANIMATION(WALK_L_ANIM, WALK_L_ANIM_DURALATION , true),
        new Anim.SPRITE_ANIMATION(WALK_U_ANIM, WALK_U_ANIM_DURALATION , true),
        new Anim.SPRITE_ANIMATION(WALK_R_ANIM, WALK_R_ANIM_DURALATION , true),
        new Anim.SPRITE_ANIMATION(ATACK_F_ANIM, ATACK_F_ANIM_DURALATION , false),
        new Anim.SPRITE_ANIMATION(ATACK_LD_ANIM, ATACK_LD_ANIM_DURALATION , false),
        new Anim.SPRITE_ANIMATION(ATACK_L_ANIM, ATACK_L_ANIM_DURALATION , false),
        new Anim.SPRITE_ANIMATION(ATACK_LU_ANIM, ATACK_LU_ANIM_DURALATION , false),
        new Anim.SPRITE_ANIMATION(ATACK_U_ANIM, ATACK_U_ANIM_DURALATION , false),
        new Anim.SPRITE_ANIMATION(ATACK_RU_ANIM, ATACK_RU_ANIM_DURALATION , false),
        new Anim.SPRITE_ANIMATION(ATACK_R_ANIM, ATACK_R_ANIM_DURALATION , false),
        new Anim.SPRITE_ANIMATION(ATACK_RD_ANIM, ATACK_RD_ANIM_DURALATION , false),
        new Anim.SPRITE_ANIMATION(DAMAGE_R_ANIM, DAMAGE_R_ANIM_DURALATION , false),
        new Anim.SPRITE_ANIMATION(DAMAGE_L_ANIM, DAMAGE_L_ANIM_DURALATION , false),
        new Anim.SPRITE_ANIMATION(DEAD_ANIM, DEAD_ANIM_DURALATION , false),
        new Anim.SPRITE_ANIMATION(WIN_ANIM, WIN_ANIM_DURALATION , false),
        new Anim.SPRITE_ANIMATION(SKIL_ANIM, SKIL_ANIM_DURALATION , false),
        new Anim.SPRITE_ANIMATION(ASTAND_F_ANIM, ASTAND_F_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(ASTAND_LD_ANIM, ASTAND_LD_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(ASTAND_L_ANIM, ASTAND_L_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(ASTAND_LU_ANIM, ASTAND_LU_ANIM_DURALATION ,true),
        new Anim.SPRITE_ANIMATION(ASTAND_U_ANIM, ASTAND_U_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(ASTAND_RU_ANIM, ASTAND_RU_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(ASTAND_R_ANIM, ASTAND_R_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(ASTAND_RD_ANIM, ASTAND_RD_ANIM_DURALATION,true),
    };
}
