/// <summary>
/// Defines a unit's sprite animation table as data only, with no methods. Each animation is a
/// keyframe array, where every keyframe pairs a time with a frame index, plus its own duration. All
/// of them are collected into the public _animSet array in a fixed order. Timing comes from the
/// private constants at the top, so every direction of an action shares one constant and changes
/// together. Everything is built in static field initializers, which run in the order they appear
/// in the text.
/// </summary>
public class ResUnitSprite_witch
{
    /// <summary>
    /// Generic timing constants. ANIM_FRAME_0 is the start time of the pick and damage keyframes
    /// and the base that the death keyframe times add to. ANIM_FRAME_1 supplies the 0.5 damage
    /// duration.
    /// </summary>
    private const float ANIM_FRAME_0 = 0;
    private const float ANIM_FRAME_1 = 0.5f;
    private const float ANIM_FRAME_2 = 0.8f;
    private const float ANIM_FRAME_3 = 1;
    /// <summary>
    /// Stand timing puts the two keyframes at 0 and 0.5, the second at half of a 1-second duration.
    /// ANIM_FRAME_STAND_2 gives that duration for the attack-stand tables.
    /// </summary>
    private const float ANIM_FRAME_STAND_0 = 0;
    private const float ANIM_FRAME_STAND_1 = 0.5f;
    private const float ANIM_FRAME_STAND_2 = 1;

    private const float ANIM_FRAME_MOV_RATE = 1;
    /// <summary>
    /// Walk timing puts the keyframes at 0 and 0.2 within a duration of ANIM_FRAME_MOV_2 = 0.4,
    /// against the stand tables' 1.
    /// </summary>
    private const float ANIM_FRAME_MOV_0 = 0;
    private const float ANIM_FRAME_MOV_1 = 0.2f;
    private const float ANIM_FRAME_MOV_2 = 0.4f;

    /// <summary>
    /// Attack timing puts three keyframes at 0.075, 0.125 and 0.25 within a duration of
    /// ANIM_FRAME_ATK_3 = 0.45. Unlike the stand and walk tables, the first keyframe does not start
    /// at 0.
    /// </summary>
    private const float ANIM_FRAME_ATK_0 = 0.075f;
    private const float ANIM_FRAME_ATK_1 = 0.125f;
    private const float ANIM_FRAME_ATK_2 = 0.25f;
    private const float ANIM_FRAME_ATK_3 = 0.45f;


    /// <summary>
    /// A single keyframe shows frame 0 for a 0.5 duration. This is entry 0 of _animSet.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[] PICK_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 0)
    };
    static float PICK_ANIM_DURALATION = 0.5f;
    //站立 朝右
    static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 2)
    };
    /// <summary>
    /// Stand right alternates frames 1 and 2, and stand left below alternates frames 3 and 4. They
    /// are _animSet entries 1 and 2.
    /// </summary>
    static float STAND_R_ANIM_DURALATION = 1f;

    //站立 朝左
    static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 4),

    };
    static float STAND_L_ANIM_DURALATION = 1f;
    
    //站立 挨打 朝右
    static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 47),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 48)
    };
    /// <summary>
    /// The damaged-stand pairs use frames 47 and 48 (right) and 49 and 50 (left), well above the 37
    /// and 38 of the plain damage tables. They are entries 3 and 4.
    /// </summary>
    static float STAND_DMG_R_ANIM_DURALATION = 1f;

    //站立 挨打 朝左
    static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 49),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 50)
    };
    static float STAND_DMG_L_ANIM_DURALATION = 1f;
    
    //行走 前
    static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 6)
    };
    /// <summary>
    /// Each walk direction shows two consecutive frames: front 5 and 6, left 7 and 8, back 9 and
    /// 10, right 11 and 12. All four durations read ANIM_FRAME_MOV_2. They are entries 5 to 8.
    /// </summary>
    static float WALK_F_ANIM_DURALATION = ANIM_FRAME_MOV_2;

    //行走 向左
    static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 7),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 8)
    };
    static float WALK_L_ANIM_DURALATION = ANIM_FRAME_MOV_2;

    //行走 向后
    static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
         new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 9),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 10)
    };
    static float WALK_U_ANIM_DURALATION = ANIM_FRAME_MOV_2;

    //行走 向右
    static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 11),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 12)
    };
    static float WALK_R_ANIM_DURALATION = ANIM_FRAME_MOV_2;

    //攻击
    static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 13),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 14),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 15,1)
    };
    /// <summary>
    /// Each attack direction uses three consecutive frames, and only the third keyframe passes an
    /// extra argument of 1. These tables become entries 9 to 16 in the order they are declared
    /// here.
    /// </summary>
    static float ATACK_F_ANIM_DURALATION = ANIM_FRAME_ATK_3;


    //攻击 向左下
    static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
         new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 16),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 17),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 18,1)
    };
    static float ATACK_LD_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    //攻击 向左
    static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
         new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 19),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 20),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 21,1)
    };
    static float ATACK_L_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    //攻击 向左上
    static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
         new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 22),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 23),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 24,1)
    };
    static float ATACK_LU_ANIM_DURALATION = ANIM_FRAME_ATK_3;
    
    //攻击 向上
    static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 25),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 26),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 27,1)
    };
    /// <summary>
    /// Frame triples step through the directions in the order front, left-down, left, left-up, up,
    /// right-up, right, right-down. The frame is therefore 13 plus three times the step plus the
    /// keyframe position. Up is step 4, which gives frames 25, 26 and 27.
    /// </summary>
    static float ATACK_U_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    //攻击 向右上
    static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 28),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 29),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 30,1)
    };
    static float ATACK_RU_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    //攻击 向右
    static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 31),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 32),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 33,1)
    };
    static float ATACK_R_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    //攻击 向右下
    static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 34),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 35),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 36,1)
    };
    /// <summary>
    /// Right-down is the last step, 7, so its triple ends at 13 + 21 + 2 = 36, the highest attack
    /// frame.
    /// </summary>
    static float ATACK_RD_ANIM_DURALATION = ANIM_FRAME_ATK_3;


    //攻击 站立 朝前
    static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 13),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 15),
    };
    /// <summary>
    /// Attack-stand tables reuse the first and third frames of the matching attack triple. Front,
    /// for example, shows 13 and 15 and skips 14, with keyframes at 0 and 0.5 over a duration of 1.
    /// </summary>
    static float ASTAND_F_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    //攻击 站立 向左下
    static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 16),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 18),
    };
    static float ASTAND_LD_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    //攻击 站立 向左
    static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 19),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 21),
    };
    static float ASTAND_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    //攻击 站立 向左上
    static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 22),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 24),
    };
    static float ASTAND_LU_ANIM_DURALATION = ANIM_FRAME_STAND_2;
    
    //攻击 站立 向上
    static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 25),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 27),
    };
    static float ASTAND_U_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    //攻击 站立 向右上
    static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 28),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 30),
    };
    static float ASTAND_RU_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    //攻击 站立 向右
    static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 31),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 33),
    };
    static float ASTAND_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    //攻击 站立 向右下
    static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 34),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 36),
    };
    /// <summary>
    /// The attack-stand entries are the last eight of _animSet, 22 to 29, in the same direction
    /// order as attack entries 9 to 16. Attack entry i therefore pairs with attack-stand entry i +
    /// 13, so 9 pairs with 22.
    /// </summary>
    static float ASTAND_RD_ANIM_DURALATION = ANIM_FRAME_STAND_2;


    //受击 向右
    static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 37),       
    };
    /// <summary>
    /// Each damage table holds one keyframe, frame 37 here and frame 38 in the left table below.
    /// Both take their 0.5 duration from ANIM_FRAME_1 and become entries 17 and 18.
    /// </summary>
    static float DAMAGE_R_ANIM_DURALATION = ANIM_FRAME_1;

    //受击 向左
    static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 38),        
    };
    static float DAMAGE_L_ANIM_DURALATION = ANIM_FRAME_1;


    //死亡
    static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(0, 0),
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
    /// Death has 18 keyframes showing frames 0 to 17 at 0.1 steps. The 1.8 duration sits 0.1 after
    /// the last keyframe, the same spacing as between keyframes. Frames 0 to 17 are the same
    /// numbers the pick, stand, walk and front attack tables use. This is entry 19.
    /// </summary>
    static float DEAD_ANIM_DURALATION = 1.8f;

    //胜利庆祝
    static Anim.SPRITE_KEYFRAME[] WIN_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(0f, 5),        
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
        new Anim.SPRITE_KEYFRAME(1f, 5),
    };
    /// <summary>
    /// The first 16 win keyframes are 1/30 apart. They play frames 5, 3, 7, 22, 9, 28, 11, 1 twice,
    /// which are the first frames of front walk, left stand, left walk, left-up attack, back walk,
    /// right-up attack, right walk and right stand. Frame 5 then carries the 0.25 argument, and a
    /// tail runs through front attack frames 13, 14 and 15 back to 5. The last keyframe is at 1,
    /// within a duration of 2. This is entry 20.
    /// </summary>
    static float WIN_ANIM_DURALATION = 2;

    //技能
    static Anim.SPRITE_KEYFRAME[] SKIL_ANIM = new Anim.SPRITE_KEYFRAME[]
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
    /// Skill plays frames 15, 13, 16, 20, 23, 30, 33, 36 at 1/30 steps, all taken from attack
    /// triples other than up. It then shows frame 5 twice, the second time with the 0.25 argument,
    /// and ends on 15 at 0.3667 within a 0.5 duration. This is entry 21.
    /// </summary>
    static float SKIL_ANIM_DURALATION = 0.5f;



    /// <summary>
    /// Animations are identified only by their position, so inserting, removing or reordering an
    /// entry shifts every later index. The third constructor argument is omitted for entries 0 to
    /// 8, false for 9 to 21, and true for 22 to 29. This initializer must stay below every field it
    /// reads: C# runs static initializers in textual order, so a field declared later would still
    /// be null or 0 here.
    /// </summary>
    public static Anim.SPRITE_ANIMATION[] _animSet = new Anim.SPRITE_ANIMATION[]
    {
            
            new Anim.SPRITE_ANIMATION(PICK_ANIM,PICK_ANIM_DURALATION),
            //交战待机
            new Anim.SPRITE_ANIMATION(STAND_R_ANIM,STAND_R_ANIM_DURALATION),
            new Anim.SPRITE_ANIMATION(STAND_L_ANIM,STAND_L_ANIM_DURALATION),
            new Anim.SPRITE_ANIMATION(STAND_DMG_R_ANIM,STAND_DMG_R_ANIM_DURALATION),
            new Anim.SPRITE_ANIMATION(STAND_DMG_L_ANIM,STAND_DMG_L_ANIM_DURALATION),
            //行走
            new Anim.SPRITE_ANIMATION(WALK_F_ANIM,WALK_F_ANIM_DURALATION),
            new Anim.SPRITE_ANIMATION(WALK_L_ANIM,WALK_L_ANIM_DURALATION),
            new Anim.SPRITE_ANIMATION(WALK_U_ANIM,WALK_U_ANIM_DURALATION),
            new Anim.SPRITE_ANIMATION(WALK_R_ANIM,WALK_R_ANIM_DURALATION),
            //攻击
            new Anim.SPRITE_ANIMATION(ATACK_F_ANIM,ATACK_F_ANIM_DURALATION,false),
            new Anim.SPRITE_ANIMATION(ATACK_LD_ANIM,ATACK_LD_ANIM_DURALATION,false),
            new Anim.SPRITE_ANIMATION(ATACK_L_ANIM,ATACK_L_ANIM_DURALATION,false),
            new Anim.SPRITE_ANIMATION(ATACK_LU_ANIM,ATACK_LU_ANIM_DURALATION,false),
            new Anim.SPRITE_ANIMATION(ATACK_U_ANIM,ATACK_U_ANIM_DURALATION,false),
            new Anim.SPRITE_ANIMATION(ATACK_RU_ANIM,ATACK_RU_ANIM_DURALATION,false),
            new Anim.SPRITE_ANIMATION(ATACK_R_ANIM,ATACK_R_ANIM_DURALATION,false),
            new Anim.SPRITE_ANIMATION(ATACK_RD_ANIM,ATACK_RD_ANIM_DURALATION,false),
            //受击
            new Anim.SPRITE_ANIMATION(DAMAGE_R_ANIM,DAMAGE_R_ANIM_DURALATION,false),
            new Anim.SPRITE_ANIMATION(DAMAGE_L_ANIM,DAMAGE_L_ANIM_DURALATION,false),
            //死亡
            new Anim.SPRITE_ANIMATION(DEAD_ANIM,DEAD_ANIM_DURALATION,false),
            //胜利庆祝
            new Anim.SPRITE_ANIMATION(WIN_ANIM,WIN_ANIM_DURALATION,false),
            //技能
            new Anim.SPRITE_ANIMATION(SKIL_ANIM,SKIL_ANIM_DURALATION,false),
            //攻击 站立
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
