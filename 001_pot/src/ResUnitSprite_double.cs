/// <summary>
/// Holds the static sprite animation table for one unit type. Each animation is an array of
/// Anim.SPRITE_KEYFRAME entries, each giving a start time and a sprite index, sometimes with a
/// third argument. Each array has a duration derived from the keyframe-time constants. The arrays
/// and durations are private and reach callers only through _animSet. That table wraps each
/// array-and-duration pair in an Anim.SPRITE_ANIMATION with a boolean flag. Callers pick an
/// animation by its position in _animSet, so the order of its entries is what the rest of the
/// program depends on.
/// </summary>
public class ResUnitSprite_double
{
    //ピックアニメのキーフレーム
    const float ANIM_FRAME_0 = 0.0f;
    //待機アニメのキーフレーム
    const float ANIM_FRAME_1 = 0.5f;
    const float ANIM_FRAME_2 = 0.8f;
    /// <summary>
    /// ANIM_FRAME_3 is the time base for WIN_ANIM, which divides it into 30 steps and uses it
    /// doubled as its duration, so changing it rescales the whole win sequence.
    /// </summary>
    const float ANIM_FRAME_3 = 1.0f;

    //待機前進アニメのキーフレーム
    const float ANIM_FRAME_STAND_0 = 0.0f;
    const float ANIM_FRAME_STAND_1 = 0.5f;
    const float ANIM_FRAME_STAND_2 = 1.0f;

    const float ANIM_FRAME_MOV_RATE = 1.0f;

    //前進アニメのキーフレーム
    const float ANIM_FRAME_MOV_0 = 0.0f;
    const float ANIM_FRAME_MOV_1 = 0.2f;
    /// <summary>
    /// Walk sets last ANIM_FRAME_MOV_2 - ANIM_FRAME_MOV_0 = 0.4, and their second sprite starts at
    /// 0.2, so each of the two walking sprites covers 0.2 of the cycle.
    /// </summary>
    const float ANIM_FRAME_MOV_2 = 0.4f;

    //攻撃前進アニメのキーフレーム
    const float ANIM_FRAME_ATK_0 = 0.0f;
    const float ANIM_FRAME_ATK_1 = 0.05f;
    const float ANIM_FRAME_ATK_2 = 0.1f;
    /// <summary>
    /// Attack sets put keyframes at 0, 0.05 and 0.1 and end at ANIM_FRAME_ATK_3, which makes a 0.15
    /// animation in which each of the three sprites gets 0.05.
    /// </summary>
    const float ANIM_FRAME_ATK_3 = 0.15f;


    static Anim.SPRITE_KEYFRAME[] PICK_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0 ,  0 ),
    };
    /// <summary>
    /// PICK_ANIM has a single keyframe, so its duration of ANIM_FRAME_1 - ANIM_FRAME_0 = 0.5 only
    /// sets how long sprite 0 is held per run.
    /// </summary>
    static float PICK_ANIM_DURALATION = ( ANIM_FRAME_1 - ANIM_FRAME_0 );

    static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0 ,  1 ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_1 ,  2 ),
    };
    /// <summary>
    /// Stand keyframe times come from ANIM_FRAME_0 and ANIM_FRAME_1, while the duration comes from
    /// the STAND constants. Each sprite gets half of the 1.0 cycle only while ANIM_FRAME_1 equals
    /// ANIM_FRAME_STAND_1, both 0.5.
    /// </summary>
    static float STAND_R_ANIM_DURALATION = ( ANIM_FRAME_STAND_2 - ANIM_FRAME_STAND_0 );

    static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0 ,  3 ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_1 ,  4 ),
    };
    static float STAND_L_ANIM_DURALATION = ( ANIM_FRAME_STAND_2 - ANIM_FRAME_STAND_0 );

    //前進
    static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_0  ,  5 ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_1  ,  6 ),
    };
    /// <summary>
    /// Walk sets use the sprite pairs 5-6, 7-8, 9-10 and 11-12 in the order F, L, U, R, which is
    /// the same order as _animSet entries 3 to 6.
    /// </summary>
    static float WALK_F_ANIM_DURALATION = ( ANIM_FRAME_MOV_2 - ANIM_FRAME_MOV_0 );
    
    static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_0  ,  7  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_1  ,  8  ),
    };
    static float WALK_L_ANIM_DURALATION = ( ANIM_FRAME_MOV_2 - ANIM_FRAME_MOV_0 );

    static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_0  ,  9  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_1  ,  10 ),
    };
    static float WALK_U_ANIM_DURALATION = ( ANIM_FRAME_MOV_2 - ANIM_FRAME_MOV_0 );

    static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_0  ,  11 ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_1  ,  12 ),
    };
    static float WALK_R_ANIM_DURALATION = ( ANIM_FRAME_MOV_2 - ANIM_FRAME_MOV_0 );



    //直下
    static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_0  ,  13  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1  ,  14  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2  ,  15 ,1 ),
    };
    /// <summary>
    /// Every attack set uses three consecutive sprite indices, from 13-15 here up to 34-36 for RD,
    /// and passes an extra third argument of 1 only on its last keyframe. The attack-stand sets
    /// further down reuse the first and last index of each triple without that argument.
    /// </summary>
    static float ATACK_F_ANIM_DURALATION = ( ANIM_FRAME_ATK_3 - ANIM_FRAME_ATK_0 );



    //左下
    static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_0  ,  16  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1  ,  17  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2  ,  18 ,1 ),
    };
    static float ATACK_LD_ANIM_DURALATION = ( ANIM_FRAME_ATK_3 - ANIM_FRAME_ATK_0 );



    //左
    static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_0  ,  19  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1  ,  20  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2  ,  21 ,1),
    };
    static float ATACK_L_ANIM_DURALATION = ( ANIM_FRAME_ATK_3 - ANIM_FRAME_ATK_0 );



    //左上
    static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_0  ,  22  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1  ,  23  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2  ,  24 ,1 ),
    };
    static float ATACK_LU_ANIM_DURALATION = ( ANIM_FRAME_ATK_3 - ANIM_FRAME_ATK_0 );



    //上
    static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_0  ,  25  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1  ,  26  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2  ,  27 ,1 ),
    };
    static float ATACK_U_ANIM_DURALATION = ( ANIM_FRAME_ATK_3 - ANIM_FRAME_ATK_0 );



    //右上
    static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_0  ,  28  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1  ,  29  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2  ,  30 ,1 ),
    };
    static float ATACK_RU_ANIM_DURALATION = ( ANIM_FRAME_ATK_3 - ANIM_FRAME_ATK_0 );



    //右
    static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_0  ,  31  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1  ,  32  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2  ,  33 ,1 ),
    };
    static float ATACK_R_ANIM_DURALATION = ( ANIM_FRAME_ATK_3 - ANIM_FRAME_ATK_0 );



    //右下
    static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_0  ,  34  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1  ,  35  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2  ,  36 ,1 ),
    };
    static float ATACK_RD_ANIM_DURALATION = ( ANIM_FRAME_ATK_3 - ANIM_FRAME_ATK_0 );


    //直下
    static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0  ,  13  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_1  ,  15  ),
    };
    /// <summary>
    /// ASTAND_F_ANIM alternates the first and last attack sprites, 13 and 15, and skips the middle
    /// one. Each is held for 0.5 of the 1.0 duration.
    /// </summary>
    static float ASTAND_F_ANIM_DURALATION = ( ANIM_FRAME_STAND_2 - ANIM_FRAME_STAND_0 );



    //左下
    static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0  ,  16  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_1  ,  18  ),
    };
    static float ASTAND_LD_ANIM_DURALATION = ( ANIM_FRAME_STAND_2 - ANIM_FRAME_STAND_0 );



    //左
    static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0  ,  19  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_1  ,  21  ),
    };
    static float ASTAND_L_ANIM_DURALATION = ( ANIM_FRAME_STAND_2 - ANIM_FRAME_STAND_0 );



    //左上
    static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0  ,  22  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_1  ,  24  ),
    };
    static float ASTAND_LU_ANIM_DURALATION = ( ANIM_FRAME_STAND_2 - ANIM_FRAME_STAND_0 );

    //上
    static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0  ,  25  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_1  ,  27  ),
    };
    static float ASTAND_U_ANIM_DURALATION = ( ANIM_FRAME_STAND_2 - ANIM_FRAME_STAND_0 );



    //右上
    static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0  ,  28  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_1  ,  30  ),
    };
    static float ASTAND_RU_ANIM_DURALATION = ( ANIM_FRAME_STAND_2 - ANIM_FRAME_STAND_0 );



    //右
    static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0  ,  31  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_1  ,  33  ),
    };
    static float ASTAND_R_ANIM_DURALATION = ( ANIM_FRAME_STAND_2 - ANIM_FRAME_STAND_0 );



    //右下
    static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0  ,  34  ),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_1  ,  36 ),
    };
    static float ASTAND_RD_ANIM_DURALATION = ( ANIM_FRAME_STAND_2 - ANIM_FRAME_STAND_0 );




    static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0,  37),
    };
    /// <summary>
    /// Damage sets are single-frame like PICK_ANIM, showing sprite 37 (R) or 38 (L) for 0.5.
    /// </summary>
    static float DAMAGE_R_ANIM_DURALATION = ( ANIM_FRAME_1 - ANIM_FRAME_0 );

    static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0,  38),
    };
    static float DAMAGE_L_ANIM_DURALATION = ( ANIM_FRAME_1 - ANIM_FRAME_0 );

    /// <summary>
    /// DEAD_ANIM steps through sprite indices 0 to 17 using literal times instead of the named
    /// constants, with keyframe k starting at k * 0.1. For example, sprite 4 starts at 0.4 and
    /// sprite 5 takes over at 0.5.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[] DEAD_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( 0.0f , 0 ),
        new Anim.SPRITE_KEYFRAME( 0.1f , 1 ), 
        new Anim.SPRITE_KEYFRAME( 0.2f , 2 ),
        new Anim.SPRITE_KEYFRAME( 0.3f , 3 ),
        new Anim.SPRITE_KEYFRAME( 0.4f , 4 ),
        new Anim.SPRITE_KEYFRAME( 0.5f , 5 ),
        new Anim.SPRITE_KEYFRAME( 0.6f , 6 ),
        new Anim.SPRITE_KEYFRAME( 0.7f , 7 ),
        new Anim.SPRITE_KEYFRAME( 0.8f , 8 ),
        new Anim.SPRITE_KEYFRAME( 0.9f , 9 ),
        new Anim.SPRITE_KEYFRAME( 1.0f ,  10),
        new Anim.SPRITE_KEYFRAME( 1.1f ,  11),
        new Anim.SPRITE_KEYFRAME( 1.2f ,  12),
        new Anim.SPRITE_KEYFRAME( 1.3f ,  13),
        new Anim.SPRITE_KEYFRAME( 1.4f ,  14),
        new Anim.SPRITE_KEYFRAME( 1.5f ,  15),
        new Anim.SPRITE_KEYFRAME( 1.6f ,  16),
        new Anim.SPRITE_KEYFRAME( 1.7f ,  17),
    };

    /// <summary>
    /// 1.8 is the 1.7 start of the last keyframe plus one more 0.1 step, which gives sprite 17 the
    /// same share as the others. It has to grow if keyframes are appended.
    /// </summary>
    static float DEAD_ANIM_DURALATION = ( 1.8f );
  






    /// <summary>
    /// Times are multiples of ANIM_FRAME_3 / 30, which is 1/30 of 1.0. Steps 0 to 15 play the
    /// eight-sprite sequence 5, 3, 7, 22, 9, 28, 11, 1 twice, one step per sprite. Step 16 shows
    /// sprite 5 with an extra 0.25f argument. The keyframes then spread out to steps 19, 22, 28 and
    /// 29, and the last one shows sprite 5 at exactly 1.0 (30/30).
    /// </summary>
    static Anim.SPRITE_KEYFRAME[] WIN_ANIM =
    {
        new Anim.SPRITE_KEYFRAME( 0  * ( ANIM_FRAME_3 / 30.0f ) ,  5  ),
        new Anim.SPRITE_KEYFRAME( 1  * ( ANIM_FRAME_3 / 30.0f ) ,  3  ),
        new Anim.SPRITE_KEYFRAME( 2  * ( ANIM_FRAME_3 / 30.0f ) ,  7  ),
        new Anim.SPRITE_KEYFRAME( 3  * ( ANIM_FRAME_3 / 30.0f ) ,  22 ),
        new Anim.SPRITE_KEYFRAME( 4  * ( ANIM_FRAME_3 / 30.0f ) ,  9  ),
        new Anim.SPRITE_KEYFRAME( 5  * ( ANIM_FRAME_3 / 30.0f ) ,  28 ),
        new Anim.SPRITE_KEYFRAME( 6  * ( ANIM_FRAME_3 / 30.0f ) ,  11 ),
        new Anim.SPRITE_KEYFRAME( 7  * ( ANIM_FRAME_3 / 30.0f ) ,  1  ),
        new Anim.SPRITE_KEYFRAME( 8  * ( ANIM_FRAME_3 / 30.0f ) ,  5  ),
        new Anim.SPRITE_KEYFRAME( 9  * ( ANIM_FRAME_3 / 30.0f ) ,  3  ),
        new Anim.SPRITE_KEYFRAME( 10 * ( ANIM_FRAME_3 / 30.0f ) ,  7  ),
        new Anim.SPRITE_KEYFRAME( 11 * ( ANIM_FRAME_3 / 30.0f ) ,  22 ),
        new Anim.SPRITE_KEYFRAME( 12 * ( ANIM_FRAME_3 / 30.0f ) ,  9  ),
        new Anim.SPRITE_KEYFRAME( 13 * ( ANIM_FRAME_3 / 30.0f ) ,  28 ),
        new Anim.SPRITE_KEYFRAME( 14 * ( ANIM_FRAME_3 / 30.0f ) ,  11 ),
        new Anim.SPRITE_KEYFRAME( 15 * ( ANIM_FRAME_3 / 30.0f ) ,  1  ),
        new Anim.SPRITE_KEYFRAME( 16 * ( ANIM_FRAME_3 / 30.0f ) ,  5  , 0.25f ),
        new Anim.SPRITE_KEYFRAME( 19 * ( ANIM_FRAME_3 / 30.0f ) ,  5  ),
        new Anim.SPRITE_KEYFRAME( 22 * ( ANIM_FRAME_3 / 30.0f ) ,  13 ),
        new Anim.SPRITE_KEYFRAME( 28 * ( ANIM_FRAME_3 / 30.0f ) ,  14 ),
        new Anim.SPRITE_KEYFRAME( 29 * ( ANIM_FRAME_3 / 30.0f ) ,  15 ),
        new Anim.SPRITE_KEYFRAME( 1 * ANIM_FRAME_3 ,  5  ),


    };
    /// <summary>
    /// The duration is ANIM_FRAME_3 * 2.0 = 2.0, so the remaining 1.0 of the animation follows the
    /// last WIN_ANIM keyframe at 1.0.
    /// </summary>
    static float WIN_ANIM_DURALATION = ( ANIM_FRAME_3 * 2.0f );



    
    /// <summary>
    /// Entries are addressed by position: 0 pick, 1-2 stand, 3-6 walk, 7-14 attack, 15-16 damage,
    /// 17 dead, 18 win. The unnumbered attack-stand sets sit at 19-26 in the same direction order
    /// as the attacks, so the attack at index i has its stand counterpart at i + 12. The flag is
    /// true for the pick, stand, walk and attack-stand entries and false for the rest. This field
    /// must stay below every array and duration it reads, because C# runs static field initializers
    /// in declaration order. A field declared after it would still be null or 0 when the table is
    /// built.
    /// </summary>
    public static Anim.SPRITE_ANIMATION[]   _animSet  = new Anim.SPRITE_ANIMATION[]
        {
            new Anim.SPRITE_ANIMATION( PICK_ANIM    ,   PICK_ANIM_DURALATION    , true ),//0
            new Anim.SPRITE_ANIMATION( STAND_R_ANIM ,   STAND_R_ANIM_DURALATION , true ),//1
            new Anim.SPRITE_ANIMATION( STAND_L_ANIM ,   STAND_L_ANIM_DURALATION , true ),//2
            new Anim.SPRITE_ANIMATION( WALK_F_ANIM  ,   WALK_F_ANIM_DURALATION  , true ),//3
            new Anim.SPRITE_ANIMATION( WALK_L_ANIM  ,   WALK_L_ANIM_DURALATION  , true ),//4
            new Anim.SPRITE_ANIMATION( WALK_U_ANIM  ,   WALK_U_ANIM_DURALATION  , true ),//5
            new Anim.SPRITE_ANIMATION( WALK_R_ANIM  ,   WALK_R_ANIM_DURALATION  , true ),//6
            new Anim.SPRITE_ANIMATION( ATACK_F_ANIM , ATACK_F_ANIM_DURALATION , false), //7
            new Anim.SPRITE_ANIMATION( ATACK_LD_ANIM, ATACK_LD_ANIM_DURALATION, false), //8
            new Anim.SPRITE_ANIMATION( ATACK_L_ANIM , ATACK_L_ANIM_DURALATION , false), //9
            new Anim.SPRITE_ANIMATION( ATACK_LU_ANIM, ATACK_LU_ANIM_DURALATION, false), //10
            new Anim.SPRITE_ANIMATION( ATACK_U_ANIM , ATACK_U_ANIM_DURALATION , false), //11
            new Anim.SPRITE_ANIMATION( ATACK_RU_ANIM, ATACK_RU_ANIM_DURALATION, false), //12
            new Anim.SPRITE_ANIMATION( ATACK_R_ANIM , ATACK_R_ANIM_DURALATION , false), //13
            new Anim.SPRITE_ANIMATION( ATACK_RD_ANIM, ATACK_RD_ANIM_DURALATION, false), //14
            new Anim.SPRITE_ANIMATION( DAMAGE_R_ANIM, DAMAGE_R_ANIM_DURALATION, false),//15
            new Anim.SPRITE_ANIMATION( DAMAGE_L_ANIM, DAMAGE_L_ANIM_DURALATION, false ),//16
            new Anim.SPRITE_ANIMATION( DEAD_ANIM,   DEAD_ANIM_DURALATION ,false),//17
            new Anim.SPRITE_ANIMATION( WIN_ANIM,   WIN_ANIM_DURALATION ,false),//18
            //待機攻撃前進
            new Anim.SPRITE_ANIMATION(ASTAND_F_ANIM , ASTAND_F_ANIM_DURALATION , true),
            new Anim.SPRITE_ANIMATION(ASTAND_LD_ANIM, ASTAND_LD_ANIM_DURALATION, true),
            new Anim.SPRITE_ANIMATION(ASTAND_L_ANIM , ASTAND_L_ANIM_DURALATION , true),
            new Anim.SPRITE_ANIMATION(ASTAND_LU_ANIM, ASTAND_LU_ANIM_DURALATION, true),
            new Anim.SPRITE_ANIMATION(ASTAND_U_ANIM , ASTAND_U_ANIM_DURALATION , true),
            new Anim.SPRITE_ANIMATION(ASTAND_RU_ANIM, ASTAND_RU_ANIM_DURALATION, true),
            new Anim.SPRITE_ANIMATION(ASTAND_R_ANIM , ASTAND_R_ANIM_DURALATION , true),
            new Anim.SPRITE_ANIMATION(ASTAND_RD_ANIM, ASTAND_RD_ANIM_DURALATION, true),





        };





}
