/*
 * Holds the sprite animation data for one unit type as static tables and gathers them into one
 * public array, _animSet. Each keyframe table pairs a start time with a sprite index. A matching
 * duration field gives the length of the whole clip in the same time units. The shared timing
 * constants at the top feed many tables, so editing one retimes every set built from it. C# runs
 * static field initializers in textual order, so _animSet has to stay below every table it wraps;
 * placed above them it would capture null references.
 */
using UnityEngine;


/// <summary>
/// Has no instance members; every member is static and the only public one is _animSet.
/// </summary>
public class ResUnitSprite_trickster
{
    /// <summary>
    /// Times for the single-key PICK and DAMAGE sets: ANIM_FRAME_0 is their key time and
    /// ANIM_FRAME_1 (0.5) is the DAMAGE sets' duration.
    /// </summary>
    private const float ANIM_FRAME_0 = 0f;
    private const float ANIM_FRAME_1 = 0.5f;
    private const float ANIM_FRAME_2 = 0.8f;
    private const float ANIM_FRAME_3 = 1f;

    /// <summary>
    /// Two-key idle timing: the first sprite starts at 0, the second at 0.5 and the clip ends at 1,
    /// so each sprite shows for half the clip. The STAND, STAND_DMG and ASTAND sets all use it.
    /// </summary>
    private const float ANIM_FRAME_STAND_0 = 0f;
    private const float ANIM_FRAME_STAND_1 = 0.5f;
    private const float ANIM_FRAME_STAND_2 = 1f;
    private const float ANIM_FRAME_MOV_RATE = 1f;

    /// <summary>
    /// Walk timing: the sprite switches at 0.2 and the clip ends at 0.4, giving two equal 0.2
    /// steps.
    /// </summary>
    private const float ANIM_FRAME_MOV_0 = 0f;
    private const float ANIM_FRAME_MOV_1 = 0.2f;
    private const float ANIM_FRAME_MOV_2 = 0.4f;

    /// <summary>
    /// Attack timing: keys at 0.05, 0.08 and 0.138 with the clip ending at 0.268. The steps are
    /// 0.03 and 0.058, and the third sprite is held for 0.13. The first key starts at 0.05 rather
    /// than 0.
    /// </summary>
    private const float ANIM_FRAME_ATK_0 = 0.05f;
    private const float ANIM_FRAME_ATK_1 = 0.08f;
    private const float ANIM_FRAME_ATK_2 = 0.138f;
    private const float ANIM_FRAME_ATK_3 = 0.268f;


    /// <summary>
    /// Single key showing sprite 0, with a 0.5 duration; entry 0 of _animSet.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] PICK_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 0)
    };
	private static float PICK_ANIM_DURALATION =0.5f;

    /// <summary>
    /// Sprites 1 then 2 on the idle timing; the left-facing set below uses 3 and 4. Entries 1 and 2
    /// of _animSet.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_STAND_0, 1),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_STAND_1, 2)
	};
	/// <summary>
	/// Reuses ANIM_FRAME_STAND_2, so changing that constant retimes the stand, stand-damage and
	/// ASTAND sets together.
	/// </summary>
	private static float STAND_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_STAND_0, 3),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_STAND_1, 4)
	};
	private static float STAND_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;



    /// <summary>
    /// Sprites 47 to 50 cover the two facings, timed like the plain stand sets; entries 3 and 4.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 47),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 48)
    };
    private static float STAND_DMG_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 49),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 50)
    };
    private static float STAND_DMG_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;


	/// <summary>
	/// The four walk directions use consecutive sprite pairs 5 to 12 in the order F, L, U, R. This
	/// is also their order as entries 5 to 8 of _animSet.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_MOV_0, 5),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_MOV_1, 6)
	};
	private static float WALK_F_ANIM_DURALATION = ANIM_FRAME_MOV_2;

    private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_MOV_0, 7),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_MOV_1, 8)
	};
	private static float WALK_L_ANIM_DURALATION = ANIM_FRAME_MOV_2;


    private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_MOV_0, 9),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_MOV_1, 10)
	};
	private static float WALK_U_ANIM_DURALATION = ANIM_FRAME_MOV_2;

	private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_MOV_0, 11),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_MOV_1, 12)
	};
	private static float WALK_R_ANIM_DURALATION = ANIM_FRAME_MOV_2;




	/// <summary>
	/// The eight attack directions use three consecutive sprites each, 13 to 36, in the order F,
	/// LD, L, LU, U, RU, R, RD. This matches entries 9 to 16 of _animSet. Only the last key of each
	/// passes a third argument, 1.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_ATK_0, 13),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_ATK_1, 14),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_ATK_2, 15,1)
	};
	/// <summary>
	/// Every attack set takes its length from ANIM_FRAME_ATK_3, so one edit retimes all eight
	/// directions.
	/// </summary>
	private static float ATACK_F_ANIM_DURALATION = ANIM_FRAME_ATK_3;

	private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_ATK_0, 16),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_ATK_1, 17),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_ATK_2, 18,1)
	};
	private static float ATACK_LD_ANIM_DURALATION = ANIM_FRAME_ATK_3;


	private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_ATK_0, 19),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_ATK_1, 20),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_ATK_2, 21,1)
	};
	private static float ATACK_L_ANIM_DURALATION = ANIM_FRAME_ATK_3;

	private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_ATK_0, 22),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_ATK_1, 23),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_ATK_2, 24,1)
	};
	private static float ATACK_LU_ANIM_DURALATION = ANIM_FRAME_ATK_3;


	private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_ATK_0, 25),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_ATK_1, 26),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_ATK_2, 27,1)
	};
	private static float ATACK_U_ANIM_DURALATION = ANIM_FRAME_ATK_3;

	private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_ATK_0, 28),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_ATK_1, 29),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_ATK_2, 30,1)
	};
	private static float ATACK_RU_ANIM_DURALATION = ANIM_FRAME_ATK_3;

	private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_ATK_0, 31),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_ATK_1, 32),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_ATK_2, 33,1)
	};
	private static float ATACK_R_ANIM_DURALATION = ANIM_FRAME_ATK_3;

	private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_ATK_0, 34),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_ATK_1, 35),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_ATK_2, 36,1)
	};
	private static float ATACK_RD_ANIM_DURALATION = ANIM_FRAME_ATK_3;



 	/// <summary>
 	/// Each ASTAND set alternates the first and third sprite of the attack set for the same
 	/// direction on the idle timing. Here that is 13 and 15, taken from ATACK_F's 13, 14, 15. These
 	/// sets are declared before DAMAGE but sit at the end of _animSet as entries 22 to 29, so their
 	/// index does not follow their place in the file.
 	/// </summary>
 	private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_STAND_0, 13),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_STAND_1, 15)
	};
	private static float ASTAND_F_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_STAND_0, 16),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_STAND_1, 18)
	};
	private static float ASTAND_LD_ANIM_DURALATION = ANIM_FRAME_STAND_2;


	private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_STAND_0, 19),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_STAND_1, 21)
	};
	private static float ASTAND_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_STAND_0, 22),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_STAND_1, 24)
	};
	private static float ASTAND_LU_ANIM_DURALATION = ANIM_FRAME_STAND_2;


	private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_STAND_0, 25),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_STAND_1, 27)
	};
	private static float ASTAND_U_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_STAND_0, 28),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_STAND_1, 30)
	};
	private static float ASTAND_RU_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_STAND_0, 31),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_STAND_1, 33)
	};
	private static float ASTAND_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_STAND_0, 34),
		new Anim.SPRITE_KEYFRAME (ANIM_FRAME_STAND_1, 36)
	};
	private static float ASTAND_RD_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// <summary>
    /// One-key sets holding sprite 37 (right) or 38 (left) for 0.5; entries 17 and 18.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
         new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,37)
    };
    private static float DAMAGE_R_ANIM_DURALATION = ANIM_FRAME_1;

    private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
         new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,38)
    };
    private static float DAMAGE_L_ANIM_DURALATION = ANIM_FRAME_1;


    /// <summary>
    /// Keys run from 0 to 1.7 over sprites 0 to 17, and the clip lasts 1.8, so sprite 17 is held
    /// for the final 0.1. These indices start again from 0 and overlap the numbers used by the
    /// pick, stand and walk sets. Entry 19.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(0f,0),
        new Anim.SPRITE_KEYFRAME (0.1f,1),
        new Anim.SPRITE_KEYFRAME (0.2f,2),
        new Anim.SPRITE_KEYFRAME (0.3f,3),
        new Anim.SPRITE_KEYFRAME (0.4f,4),
        new Anim.SPRITE_KEYFRAME (0.5f,5),
        new Anim.SPRITE_KEYFRAME (0.6f,6),
        new Anim.SPRITE_KEYFRAME (0.7f,7),
        new Anim.SPRITE_KEYFRAME (0.7f,8),
        new Anim.SPRITE_KEYFRAME (0.9f,9),
        new Anim.SPRITE_KEYFRAME (1f,10),
        new Anim.SPRITE_KEYFRAME (1.1f,11),
        new Anim.SPRITE_KEYFRAME (1.2f,12),
        new Anim.SPRITE_KEYFRAME (1.3f,13),
        new Anim.SPRITE_KEYFRAME (1.4f,14),
        new Anim.SPRITE_KEYFRAME (1.5f,15),
        new Anim.SPRITE_KEYFRAME (1.6f,16),
        new Anim.SPRITE_KEYFRAME (1.7f,17)
    };
    private static float DEAD_ANIM_DURALATION = 1.8f;

    /// <summary>
    /// Keys are about 1/30 apart for the first 0.5 and cycle sprites 5, 3, 7, 22, 9, 28, 11, 1
    /// twice. The key at about 0.533 passes a third argument, 0.25. The last key, sprite 5 at 1, is
    /// held until the duration of 2 ends, so the second half of the clip shows one sprite. Entry
    /// 20.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WIN_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(0f,5),
        new Anim.SPRITE_KEYFRAME(0.0333333350f,3),
        new Anim.SPRITE_KEYFRAME(0.0666666700f,7),
        new Anim.SPRITE_KEYFRAME(0.1000000100f,22),
        new Anim.SPRITE_KEYFRAME(0.1333333400f,9),
        new Anim.SPRITE_KEYFRAME(0.1666666700f,28),
        new Anim.SPRITE_KEYFRAME(0.2000000200f,11),
        new Anim.SPRITE_KEYFRAME(0.2333333500f,1),
        new Anim.SPRITE_KEYFRAME(0.2666666800f,5),
        new Anim.SPRITE_KEYFRAME(0.3f,3),
        new Anim.SPRITE_KEYFRAME(0.3333333400f,7),
        new Anim.SPRITE_KEYFRAME(0.3666666700f,22),
        new Anim.SPRITE_KEYFRAME(0.4000000400f,9),
        new Anim.SPRITE_KEYFRAME(0.4333333700f,28),
        new Anim.SPRITE_KEYFRAME(0.4666667000f,11),
        new Anim.SPRITE_KEYFRAME(0.5f,1),
        new Anim.SPRITE_KEYFRAME(0.5333333600f,5,0.25f),
        new Anim.SPRITE_KEYFRAME(0.6333333900f,5),
        new Anim.SPRITE_KEYFRAME(0.7333333500f,13),
        new Anim.SPRITE_KEYFRAME(0.9333333900f,14),
        new Anim.SPRITE_KEYFRAME(0.9666667000f,15),
        new Anim.SPRITE_KEYFRAME(1f,5)
    };
    private static float WIN_ANIM_DURALATION = 2f;


    /// <summary>
    /// Steps about 1/30 apart through sprites 15, 13, 16, 20, 23, 30, 33, 36, then 5 from about
    /// 0.267. The key at 0.3 repeats sprite 5 with a third argument of 0.25. Sprite 15 starts at
    /// about 0.367 and is held until the 0.5 duration, about 0.133. Entry 21.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM = new Anim.SPRITE_KEYFRAME[]
    {
        new Anim.SPRITE_KEYFRAME(0f,15),
        new Anim.SPRITE_KEYFRAME(0.0333333350f,13),
        new Anim.SPRITE_KEYFRAME(0.0666666700f,16),
        new Anim.SPRITE_KEYFRAME(0.1000000100f,20),
        new Anim.SPRITE_KEYFRAME(0.1333333400f,23),
        new Anim.SPRITE_KEYFRAME(0.1666666700f,30),
        new Anim.SPRITE_KEYFRAME(0.2000000200f,33),
        new Anim.SPRITE_KEYFRAME(0.2333333500f,36),
        new Anim.SPRITE_KEYFRAME(0.2666666800f,5),
        new Anim.SPRITE_KEYFRAME(0.3f,5,0.25f),
        new Anim.SPRITE_KEYFRAME(0.3666666700f,15)
    };
    private static float SKIL_ANIM_DURALATION = 0.5f;


    /// <summary>
    /// Entries are reached by position, so inserting or reordering one shifts every later index.
    /// The layout is: 0 pick, 1 and 2 stand, 3 and 4 stand damage, 5 to 8 walk, 9 to 16 attack, 17
    /// and 18 damage, 19 dead, 20 win, 21 skill, and 22 to 29 ASTAND, thirty in all. The last
    /// argument is true for the pick, stand, stand-damage, walk and ASTAND clips and false for the
    /// rest.
    /// </summary>
    public static Anim.SPRITE_ANIMATION[] _animSet = new Anim.SPRITE_ANIMATION[]{

		new Anim.SPRITE_ANIMATION (PICK_ANIM, PICK_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION (STAND_R_ANIM, STAND_R_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION (STAND_L_ANIM, STAND_L_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION (STAND_DMG_R_ANIM, STAND_DMG_R_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION (STAND_DMG_L_ANIM, STAND_DMG_L_ANIM_DURALATION, true),

        new Anim.SPRITE_ANIMATION (WALK_F_ANIM, WALK_F_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION (WALK_L_ANIM, WALK_L_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION (WALK_U_ANIM, WALK_U_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION (WALK_R_ANIM, WALK_R_ANIM_DURALATION ,true),
		

		new Anim.SPRITE_ANIMATION (ATACK_F_ANIM, ATACK_F_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION (ATACK_LD_ANIM, ATACK_LD_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION (ATACK_L_ANIM, ATACK_L_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION (ATACK_LU_ANIM, ATACK_LU_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION (ATACK_U_ANIM, ATACK_U_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION (ATACK_RU_ANIM, ATACK_RU_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION (ATACK_R_ANIM, ATACK_R_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION (ATACK_RD_ANIM, ATACK_RD_ANIM_DURALATION, false),


		new Anim.SPRITE_ANIMATION (DAMAGE_R_ANIM, DAMAGE_R_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION (DAMAGE_L_ANIM, DAMAGE_L_ANIM_DURALATION, false),


        new Anim.SPRITE_ANIMATION (DEAD_ANIM, DEAD_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION (WIN_ANIM, WIN_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION (SKIL_ANIM, SKIL_ANIM_DURALATION, false),

		new Anim.SPRITE_ANIMATION (ASTAND_F_ANIM, ASTAND_F_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION (ASTAND_LD_ANIM, ASTAND_LD_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION (ASTAND_L_ANIM, ASTAND_L_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION (ASTAND_LU_ANIM, ASTAND_LU_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION (ASTAND_U_ANIM, ASTAND_U_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION (ASTAND_RU_ANIM, ASTAND_RU_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION (ASTAND_R_ANIM, ASTAND_R_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION (ASTAND_RD_ANIM, ASTAND_RD_ANIM_DURALATION, true),
	};

}
