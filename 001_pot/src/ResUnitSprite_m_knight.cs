/*
 * Defines the knight unit's sprite animations as static data, with no methods. Each keyframe array
 * lists start times paired with sprite indices, and its matching duration field gives the
 * animation's total length. The public _animSet table bundles every array with its duration and a
 * boolean flag, so an animation is found by its position in that table. Many sets reuse indices
 * from other sets: the attack stances, the win sequence and the skill sequence all draw on the
 * walk, stand and attack frames.
 */
using UnityEngine;

/// <summary>
/// Has only static members, so it is never instantiated; all arrays and the table are built once by
/// the static field initializers.
/// </summary>
public class ResUnitSprite_m_knight
{
    /// <summary>
    /// ANIM_FRAME_0 and ANIM_FRAME_1 are the start times for the pick, stand, damaged-stand and
    /// damage sets; with a 1.0 duration, the second stand frame begins halfway through.
    /// </summary>
    private const float ANIM_FRAME_0 = 0.0F;
    private const float ANIM_FRAME_1 = 0.5F;
    private const float ANIM_FRAME_2 = 0.8F;
    private const float ANIM_FRAME_3 = 1.0F;

    /// <summary>
    /// Only ASTAND_*_ANIM use these times, giving each attack stance two equal halves of its 1.0
    /// duration.
    /// </summary>
    private const float ANIM_FRAME_STAND_0 = 0.0F;
    private const float ANIM_FRAME_STAND_1 = 0.5F;
    private const float ANIM_FRAME_STAND_2 = 1.0F;
    // 动画速率
    private const float ANIM_FRAME_MOV_RATE = 1.0F;
    /// <summary>
    /// With WALK_*_DURALATION at 0.4, the keyframes at 0.0 and 0.2 give each of the two walk frames
    /// exactly half the cycle.
    /// </summary>
    private const float ANIM_FRAME_MOV_0 = 0.0F;
    private const float ANIM_FRAME_MOV_1 = 0.2F;
    private const float ANIM_FRAME_MOV_2 = 0.4F;
    // 攻击动画
    private const float ANIM_FRAME_ATK_0 = 0.06F;
    /// <summary>
    /// The attack arrays use ATK_0, ATK_1 and ATK_2 as start times 0.06, 0.08 and 0.16 inside a 0.3
    /// duration, so the third frame runs for 0.14, the longest of the three.
    /// </summary>
    private const float ANIM_FRAME_ATK_1 = 0.08F;
    private const float ANIM_FRAME_ATK_2 = 0.16F;
    private const float ANIM_FRAME_ATK_3 = 0.3F;
    /// <summary>
    /// Holds one keyframe, sprite 0, so it shows a single image for its whole 0.5 duration.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] PICK_ANIM =
    {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 0)			//人横站1
    };
    private static float PICK_ANIM_DURALATION = 0.5F;
    /// <summary>
    /// Right-facing stand alternates sprites 1 and 2; the left-facing set below uses 3 and 4 with
    /// the same timing.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM =
    {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 1),			//人横站1
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 2)			//人横站2
   };
    private static float STAND_R_ANIM_DURALATION = 1.0F;

    private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM =
    {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 3),			//人横站1
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 4)			//人横站2
   };
    private static float STAND_L_ANIM_DURALATION = 1.0F;

    /// <summary>
    /// The damaged stands use sprites 47 to 50, numbers that no other set in this table uses.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM =
    {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 47),			//人失衡站1
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 48)			//人失衡站2
   };
    private static float STAND_DMG_R_ANIM_DURALATION = 1.0F;

    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM =
    {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 49),			//人失衡站1
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 50)			//人失衡站2
   };
    private static float STAND_DMG_L_ANIM_DURALATION = 1.0F;

    /// <summary>
    /// The four walk directions use consecutive pairs: F 5–6, L 7–8, U 9–10, R 11–12. Each set
    /// shares the same two start times and a 0.4 duration.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 5),			//人走动1
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 6)			//人走动2
    };

    private static float WALK_F_ANIM_DURALATION = 0.4F;			//和游戏中移动时间匹配

    private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 7),			//人走动1
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 8)			//人走动2
    };

    private static float WALK_L_ANIM_DURALATION = 0.4F;			//和游戏中移动时间匹配

     private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 9),			//人走动1
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 10)			//人走动2
    };

    private static float WALK_U_ANIM_DURALATION = 0.4F;			//和游戏中移动时间匹配

    private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 11),			//人走动1
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 12)			//人走动2
    };

    private static float WALK_R_ANIM_DURALATION = 0.4F;			//和游戏中移动时间匹配



    /// <summary>
    /// Each of the eight attack directions uses three consecutive sprites starting at 13 + 3k: F
    /// k=0 (13–15), LD k=1, L k=2, LU k=3, U k=4, RU k=5, R k=6, RD k=7 (34–36). Only the third
    /// keyframe passes the optional third argument, 1.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 13),			//人攻击动1
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 14),		//人攻击动2
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 15, 1)		//人攻击动3和特效混合
    };

    private static float ATACK_F_ANIM_DURALATION = 0.3F;

    private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 16),			//人攻击动1
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 17),		//人攻击动2
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 18, 1)		//人攻击动3和特效混合
    };

    private static float ATACK_LD_ANIM_DURALATION = 0.3F;

    private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 19),			//人攻击动1
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 20),		//人攻击动2
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 21, 1)		//人攻击动3和特效混合
    };

    private static float ATACK_L_ANIM_DURALATION = 0.3F;

    private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 22),			//人攻击动1
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 23),		//人攻击动2
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 24,1)		//人攻击动3和特效混合
    };

    private static float ATACK_LU_ANIM_DURALATION = 0.3F;

    private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 25),			//人攻击动1
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 26),		    //人攻击动2
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 27, 1)		//人攻击动3和特效混合
    };

    private static float ATACK_U_ANIM_DURALATION = 0.3F;

    private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 28),			//人攻击动1
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 29),		    //人攻击动2
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 30, 1)		//人攻击动3和特效混合
    };

    private static float ATACK_RU_ANIM_DURALATION = 0.3F;

    private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 31),			//人攻击动1
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 32),		    //人攻击动2
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 33, 1)		//人攻击动3和特效混合
    };

    private static float ATACK_R_ANIM_DURALATION = 0.3F;

    private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 34),			//人攻击动1
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 35),		    //人攻击动2
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 36, 1)		//人攻击动3和特效混合
    };

    private static float ATACK_RD_ANIM_DURALATION = 0.3F;

     /// <summary>
     /// Each attack stance alternates between the first and third sprite of the same-direction
     /// attack, for example 13 and 15 for F, and 34 and 36 for RD, switching at 0.5 of a 1.0
     /// duration.
     /// </summary>
     private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 13),			//人攻击站姿1
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 15)            //特效播放2
    };

    private static float ASTAND_F_ANIM_DURALATION = 1.0F;

    private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 16),			//人攻击站姿1
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 18)		    //人攻击站姿2
    };

    private static float ASTAND_LD_ANIM_DURALATION = 1.0F;

    private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 19),			//人攻击站姿1
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 21)		    //人攻击站姿2
    };

    private static float ASTAND_L_ANIM_DURALATION = 1.0F;

    private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 22),			//人攻击站姿1
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 24)		    //人攻击站姿2
    };

    private static float ASTAND_LU_ANIM_DURALATION = 1.0F;

    private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 25),			//人攻击站姿1
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 27)		    //人攻击站姿2
    };

    private static float ASTAND_U_ANIM_DURALATION = 1.0F;

    private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 28),			//人攻击站姿1
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 30)		    //人攻击站姿2
    };

    private static float ASTAND_RU_ANIM_DURALATION = 1.0F;

    private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 31),			//人攻击站姿1
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 33)		    //人攻击站姿2
    };

    private static float ASTAND_R_ANIM_DURALATION = 1.0F;

    private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 34),			//人攻击站姿1
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 36)		    //人攻击站姿2
    };

    private static float ASTAND_RD_ANIM_DURALATION = 1.0F;

    /// <summary>
    /// Damage sets hold one keyframe each: sprite 37 for right, 38 for left. Each is shown for its
    /// full 0.5 duration.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 37)			//人受击1
    };

    private static float DAMAGE_R_ANIM_DURALATION = 0.5F;
    
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 38)			//人受击1
    };

    private static float DAMAGE_L_ANIM_DURALATION = 0.5F;

    /// <summary>
    /// Keyframe k starts at k × 0.1 and shows sprite k, across 18 entries. Because the last entry
    /// starts at 1.7 and DEAD_ANIM_DURALATION is 1.8, the final sprite gets the last 0.1.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(0*0.1f,  0),			//人倒地动画碎图1
        new Anim.SPRITE_KEYFRAME(1*0.1f,  1),			//人倒地动画碎图2
        new Anim.SPRITE_KEYFRAME(2*0.1f,  2),			//人倒地动画碎图3
        new Anim.SPRITE_KEYFRAME(3*0.1f,  3),			//人倒地动画碎图4
        new Anim.SPRITE_KEYFRAME(4*0.1f,  4),			//人倒地动画碎图5
        new Anim.SPRITE_KEYFRAME(5*0.1f,  5),			//人倒地动画碎图6
        new Anim.SPRITE_KEYFRAME(6*0.1f,  6),			//人倒地动画碎图7
        new Anim.SPRITE_KEYFRAME(7*0.1f,  7),			//人倒地动画碎图8
        new Anim.SPRITE_KEYFRAME(7*0.1f,  8),			//人倒地动画碎图9

        new Anim.SPRITE_KEYFRAME(9*0.1f,  9),			//人倒地动画碎图10
        new Anim.SPRITE_KEYFRAME(10*0.1f,  10),			//人倒地动画碎图11
        new Anim.SPRITE_KEYFRAME(11*0.1f,  11),			//人倒地动画碎图12
        new Anim.SPRITE_KEYFRAME(12*0.1f,  12),			//人倒地动画碎图13
        new Anim.SPRITE_KEYFRAME(13*0.1f,  13),			//人倒地动画碎图14
        new Anim.SPRITE_KEYFRAME(14*0.1f,  14),			//人倒地动画碎图15
        new Anim.SPRITE_KEYFRAME(15*0.1f,  15),			//人倒地动画碎图16
        new Anim.SPRITE_KEYFRAME(16*0.1f,  16),			//人倒地动画碎图17
        new Anim.SPRITE_KEYFRAME(17*0.1f,  17),			//人倒地动画碎图18
    };

    private static float DEAD_ANIM_DURALATION = 1.8F; 

    /// <summary>
    /// Start times step in thirtieths: entry k begins at k × 0.1/3, so entry 9 starts at 0.3. The
    /// first eight sprites each repeat the first frame of another set: 5 WALK_F, 3 STAND_L, 7
    /// WALK_L, 22 ATACK_LU, 9 WALK_U, 28 ATACK_RU, 11 WALK_R, 1 STAND_R. That run plays twice over
    /// entries 0–15. Entry 16 at 16/30 passes 0.25f as its third argument. The literals that follow
    /// are 19/30, 22/30, 28/30, 29/30 and 30/30 on the same grid, ending on ATACK_F's sprites 13–15
    /// and then 5.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WIN_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(0*0.1f/3,  5),
        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3,  3),
        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3*2,  7),
        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3*3,  22),
        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3*4,  9),
        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3*5,  28),
        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3*6,  11),
        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3*7, 1),

        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3*8,5),
        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3*9, 3),
        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3*10, 7),
        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3*11, 22),
        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3*12, 9),
        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3*13, 28),
        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3*14, 11),
        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3*15, 1),

        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3*16,5,0.25f),
        new Anim.SPRITE_KEYFRAME(0.6333334f,5),

        new Anim.SPRITE_KEYFRAME(0.73333335f,13),
        new Anim.SPRITE_KEYFRAME(0.9333334f,  14),
        new Anim.SPRITE_KEYFRAME(0.9666667f, 15),
        new Anim.SPRITE_KEYFRAME(1f, 5),
    };

    /// <summary>
    /// The last win keyframe starts at 1.0, so half of this 2.0 duration comes after it.
    /// </summary>
    private static float WIN_ANIM_DURALATION = 2.0F; //和游戏中胜利匹配

    /// <summary>
    /// Also on the 1/30 grid: entries 0–7 show 15, 13, 16, 20, 23, 30, 33, 36, which are frames
    /// from the attack sets (F third, F first, LD first, L second, LU second, RU third, R third, RD
    /// third). Sprite 5 follows at 8/30, then again at 9/30 with the 0.25f third argument. The grid
    /// skips 10/30 and ends with sprite 15 at 11/30.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(0*0.1f/3,  15),
        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3,  13),
        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3*2,  16),
        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3*3,  20),
        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3*4,  23),
        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3*5,  30),
        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3*6,  33),
        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3*7, 36),

        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3*8,5),
        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3*9,5,0.25f),
        new Anim.SPRITE_KEYFRAME(0*0.1f/3+0.1f/3*11,15),

    };

    /// <summary>
    /// The final skill keyframe starts at 11/30, about 0.367, so roughly 0.133 of this 0.5 duration
    /// follows it.
    /// </summary>
    private static float SKIL_ANIM_DURALATION = 0.5F; //和游戏中匹配

    /// <summary>
    /// Positions here are fixed by entry order: 0 pick, 1–2 stand R/L, 3–4 damaged stand R/L, 5–8
    /// walk F/L/U/R, 9–16 attacks F, LD, L, LU, U, RU, R, RD, 17–18 damage R/L, 19 dead, 20 win, 21
    /// skill, 22–29 attack stances in the attack order. Inserting or reordering entries shifts
    /// every later position. The flag is true for pick, stand, walk and attack-stance sets and
    /// false for the rest. This field must stay below the arrays and duration fields: static
    /// initializers run in text order, and an earlier position would read null arrays and 0
    /// durations.
    /// </summary>
    public static Anim.SPRITE_ANIMATION[] _animSet = {
        new Anim.SPRITE_ANIMATION(PICK_ANIM, PICK_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(STAND_R_ANIM, STAND_R_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(STAND_L_ANIM, STAND_L_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(STAND_DMG_R_ANIM, STAND_DMG_R_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(STAND_DMG_L_ANIM, STAND_DMG_L_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(WALK_F_ANIM, WALK_F_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(WALK_L_ANIM, WALK_L_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(WALK_U_ANIM, WALK_U_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(WALK_R_ANIM, WALK_R_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(ATACK_F_ANIM, ATACK_F_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION(ATACK_LD_ANIM, ATACK_LD_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION(ATACK_L_ANIM, ATACK_L_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION(ATACK_LU_ANIM, ATACK_LU_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION(ATACK_U_ANIM, ATACK_U_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION(ATACK_RU_ANIM, ATACK_RU_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION(ATACK_R_ANIM, ATACK_R_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION(ATACK_RD_ANIM, ATACK_RD_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION(DAMAGE_R_ANIM, DAMAGE_R_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION(DAMAGE_L_ANIM, DAMAGE_L_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION(DEAD_ANIM, DEAD_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION(WIN_ANIM, WIN_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION(SKIL_ANIM, SKIL_ANIM_DURALATION, false),

        // 攻击姿态
        new Anim.SPRITE_ANIMATION(ASTAND_F_ANIM, ASTAND_F_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(ASTAND_LD_ANIM, ASTAND_LD_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(ASTAND_L_ANIM, ASTAND_L_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(ASTAND_LU_ANIM, ASTAND_LU_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(ASTAND_U_ANIM, ASTAND_U_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(ASTAND_RU_ANIM, ASTAND_RU_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(ASTAND_R_ANIM, ASTAND_R_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(ASTAND_RD_ANIM, ASTAND_RD_ANIM_DURALATION, true)
    };
}
