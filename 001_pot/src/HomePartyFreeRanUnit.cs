/*
 * Drives one party character that roams freely: each frame it may pick a random walk direction
 * inside a rectangle, steps a sprite animation through Anim, moves the transform and writes a
 * draw-order value into z. Update does nothing until UnitSprite holds a resource; after that it
 * runs the random choice, updateAnimation, doUpdateWalk and then advances the timer, in that
 * order. The time field is both the animation clock and the idle/walk timer, so writing through
 * AnimId restarts both, while writing to animId directly leaves the clock running. While ATACK_F
 * plays, the random logic is skipped, and updateAnimation returns the unit to STAND_R when the
 * animation ends.
 */
using UnityEngine;
using Calrivio;

/// <summary>
/// ホームパーティ用のユニットを制御する
/// </summary>
public class HomePartyFreeRanUnit : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer sprite_renderer;		//	前面の表示キャラクター
    [SerializeField]
    private SpriteRenderer subSprite;			//	残像用のサブスプライト
    [SerializeField]
    private SpriteRenderer shadowSprite;			//	影表示用
	[SerializeField]
	private Control	tap_control;				//	タップ用のコントロールスクリプト


    /// <summary>
    /// Gates the afterimage fade in updateAnimation; it is false by default.
    /// </summary>
    private bool blurEnable = false;				//	残像表示有効
    private string res_name = string.Empty;		//	表示するキャラクタの名前
    private ResUnitSprite resSprite;			//	使用リソース
    private ResUnitSprite.EAnim animId = ResUnitSprite.EAnim.STAND_R_ANIM;		//	使用アニメーション
    private float time;							//	カウンタ時間
    /// <summary>
    /// Walk limits, checked against this unit's localPosition; a 1x1 square at the origin until
    /// RanRange is assigned.
    /// </summary>
    private Rect ran_range = new Rect(0,0,1,1);	//	ランダム使用時の動きを制限する範囲設定
    /// <summary>
    /// Pattern index shown in the previous frame; when it changes, a new afterimage starts.
    /// </summary>
    private int last_pat = 0;
    /// <summary>
    /// Afterimage alpha: set to 0.8 on a pattern change and lowered by 0.2 each frame.
    /// </summary>
    private float disolve = 0;
    /// <summary>
    /// A walk ends once time passes this value; it is rolled again, from 2 to 5.25 seconds,
    /// whenever a new walk starts.
    /// </summary>
    private float delay = 2;			//	何秒待ってから始めるのか

    private float move_speed = 1.1f;	//	移動速度

    /// <summary>
    /// Builds the limits from the collider's size, centred on its transform's local position; the
    /// collider offset and scale are not applied. For a size of 4x2 at (1,0), x runs from -1 to 3
    /// and y from -1 to 1.
    /// </summary>
    public BoxCollider2D RanRange
    {
        set
        {
            Rect rr = new Rect(0,0,value.size.x,value.size.y);
            rr.center = value.transform.localPosition;
            ran_range = rr;
        }
    }


	//	コントローラ参照アクセサ
	public Control TapControl{
		set{ this.tap_control = value; }
		get{ return this.tap_control;}
	}


    /// <summary>
    /// The index comes from rnd.Next(Length-1), so only entries 0 to 3 can be picked.
    /// </summary>
    private static ResUnitSprite.EAnim[]	rndAnim = {ResUnitSprite.EAnim.WALK_F_ANIM,
													ResUnitSprite.EAnim.WALK_R_ANIM,
													ResUnitSprite.EAnim.WALK_U_ANIM,
													ResUnitSprite.EAnim.WALK_L_ANIM,
													ResUnitSprite.EAnim.WALK_F_ANIM
													};


    public string ResName {
        get {
            return res_name;
        }
        set {
            res_name = value;
        }
    }

    public Sprite sprite
    {
        get
        {
            return sprite_renderer.sprite;
        }
        set
        {
            sprite_renderer.sprite = value;
        }
    }

    /// <summary>
    /// A multi-frame resource shows frame 1 and turns the shadow on. A single-frame resource leaves
    /// the renderer empty, and updateAnimation only swaps frames while a sprite is set, so that
    /// unit stays blank. Null clears both renderers, hides the shadow and makes Update skip all
    /// work.
    /// </summary>
    public ResUnitSprite UnitSprite
    {
        get
        {
            return resSprite;
        }
        set
        {
            resSprite = value;
            if( resSprite != null)
            {
                if( resSprite.Sprites.Length == 1)
                {
                    sprite_renderer.sprite = null;
                }
                else
                {
                    sprite_renderer.sprite = resSprite.Sprites[1];
                }
                shadowSprite.enabled = true;
            }
            else
            {
                sprite_renderer.sprite = null;
                subSprite.sprite = null;
                shadowSprite.enabled = false;
            }
        }
    }

    /// <summary>
    /// Writing here zeroes the shared clock, so the new animation starts at its first frame and the
    /// walk/idle timer starts over.
    /// </summary>
    public ResUnitSprite.EAnim AnimId
    {
        get {
            return animId;
        }
        set {
            animId = value;
            this.time = 0;
        }
    }

    public float Time {
        get {
            return time;
        }
        set {
            time = value;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if( resSprite != null)
        {
            if( animId!= ResUnitSprite.EAnim.ATACK_F_ANIM)
            {
                // A walking unit stops once it has walked longer than delay; a standing unit
                // instead gets a roll every 2 seconds.
                if( (AnimId != ResUnitSprite.EAnim.STAND_R_ANIM) && (time > delay) )
                {
                    AnimId = ResUnitSprite.EAnim.STAND_R_ANIM;
                    this.time = 0;
                }
                else if( time > 2)
                {
                    // Time is reset whether or not the roll succeeds, so a unit that keeps
                    // standing rolls again 2 seconds later. It starts a walk half the time.
                    System.Random rnd = new System.Random();
                    this.time = 0;
                    if( rnd.Next(2) == 0)
                    {
                        // This writes the field rather than AnimId; time was already zeroed above.
                        animId = rndAnim[rnd.Next(rndAnim.Length-1)];
                        // If the unit is already past the edge it would walk toward, it walks the
                        // opposite way instead.
                        if( LimitCheck(animId))
                        {
                            animId = ReverseWalk(animId);
                        }
                        // rnd.Next(14) gives 0 to 13, so the walk lasts 2, 2.25 and so on up to
                        // 5.25 seconds.
                        delay = 2 + (0.25f * (float)rnd.Next(14));
                    }
                }


            }
            // The frame is chosen and the unit moved using the time from before this frame's
            // deltaTime is added.
            updateAnimation();
            doUpdateWalk();
            time += UnityEngine.Time.deltaTime;
        }
    }



    //	アニメーションの更新
    protected void updateAnimation(){
        //	get animation parameter
        Anim.SPRITE_ANIMATION anim = resSprite.AnimSet[(int)AnimId];
        // When the current animation has run out, fall back to STAND_R. Going through AnimId
        // zeroes time, so the stand animation is stepped from its start.
        if(Anim.isEnd(time, anim)){	//	end animation
            AnimId = ResUnitSprite.EAnim.STAND_R_ANIM;
            anim = resSprite.AnimSet[(int)animId];
        }
        
        //	check pattern change
        int sprite_index = 0;
        Vector3 move = Vector3.zero;
        
        int pat = Anim.stepAnim(time, anim, out sprite_index, out move);

        // An index at or past the frame count, or below zero, leaves the current frame on screen.
        if(pat >=resSprite.Sprites.Length){
            //	アニメ情報が間違っていたらスキップ
            //	index range over
        }else if(pat >=0){	//	負の値はエラー
            if ( (this.sprite != null) && (resSprite != null) ) {
                this.sprite = resSprite.Sprites[pat];
            }
        }
        // On a pattern change, the previous frame is shown at alpha 0.8. It then fades by 0.2 per
        // frame, clamped at zero, and its renderer is hidden once alpha reaches zero.
        if(blurEnable){
            if(last_pat != pat){
                subSprite.enabled = true;
                disolve = 0.8f;
                subSprite.sprite = resSprite.Sprites[last_pat];
                subSprite.color = new Color(1f,1f,1f,disolve);
            }else if(subSprite.enabled){
                disolve = Mathf.Clamp(disolve-0.2f, 0f, 1f);
                subSprite.color = new Color(1f,1f,1f,disolve);
                if(disolve == 0f){
                    subSprite.enabled = false;
                }
            }
        }
        last_pat = pat;
    }




    //	ランダムな移動処理
    void doUpdateWalk()
    {
        // Only the four walk states move the unit; stand and attack just refresh the draw order.
        switch(animId)
        {
            case ResUnitSprite.EAnim.WALK_F_ANIM:
                WalkF();
                break;
            case ResUnitSprite.EAnim.WALK_U_ANIM:
                WalkU();
                break;
            case ResUnitSprite.EAnim.WALK_L_ANIM:
                WalkL();
                break;
            case ResUnitSprite.EAnim.WALK_R_ANIM:
                WalkR();
                break;
            case ResUnitSprite.EAnim.ATACK_F_ANIM:
                break;
            default:
                break;
        }
        DrawOrader();
    }

    void DrawOrader()
    {

        Vector3 lpos = transform.localPosition;
        // z is worked out again every frame from the current position, so the draw order follows
        // the unit as it moves.
        lpos.z = GameObjectCommon.PartyUnitDrawOrder(this.transform.localPosition);
        transform.localPosition = lpos;
    }

    void WalkF()
    {
        Vector3 move = new Vector3(0,-1,0);
        // move_speed is in units per second: at 1.1 and 60 frames per second, one step is about
        // 0.018 units downward.
        transform.localPosition += move * UnityEngine.Time.deltaTime * move_speed;
        // Past the lower edge, the unit snaps onto yMin and stands. animId is set directly, so
        // time keeps running and the next idle roll comes as soon as time exceeds 2 seconds.
        if(LimitCheck(ResUnitSprite.EAnim.WALK_F_ANIM)){
            Vector3 lpos = transform.localPosition;
            lpos.y = ran_range.yMin;
            transform.localPosition = lpos;
            animId = ResUnitSprite.EAnim.STAND_R_ANIM;
        }
    }

    void WalkU()
    {
        Vector3 move = new Vector3(0,1,0);
        transform.localPosition += move * UnityEngine.Time.deltaTime * move_speed;
        // Same as WalkF, but upward and snapping to yMax.
        if(LimitCheck(ResUnitSprite.EAnim.WALK_U_ANIM)){
            Vector3 lpos = transform.localPosition;
            lpos.y = ran_range.yMax;
            transform.localPosition = lpos;
            animId = ResUnitSprite.EAnim.STAND_R_ANIM;
        }
    }

    void WalkR()
    {
        Vector3 move = new Vector3(1,0,0);
        transform.localPosition += move * UnityEngine.Time.deltaTime * move_speed;
        // Same as WalkF, but rightward and snapping to xMax.
        if(LimitCheck(ResUnitSprite.EAnim.WALK_R_ANIM)){
            Vector3 lpos = transform.localPosition;
            lpos.x = ran_range.xMax;
            transform.localPosition = lpos;
            animId = ResUnitSprite.EAnim.STAND_R_ANIM;
        }
    }

    void WalkL()
    {
        Vector3 move = new Vector3(-1,0,0);
        transform.localPosition += move * UnityEngine.Time.deltaTime * move_speed;
        // Same as WalkF, but leftward and snapping to xMin.
        if(LimitCheck(ResUnitSprite.EAnim.WALK_L_ANIM)){
            Vector3 lpos = transform.localPosition;
            lpos.x = ran_range.xMin;
            transform.localPosition = lpos;
            animId = ResUnitSprite.EAnim.STAND_R_ANIM;
        }
    }

    /// <summary>
    /// True only when the unit is already beyond the edge it moves toward. The comparisons are
    /// strict, so standing exactly on the edge counts as inside.
    /// </summary>
    bool LimitCheck(ResUnitSprite.EAnim cond_anime)
    {
        switch(cond_anime)
        {
            case ResUnitSprite.EAnim.WALK_F_ANIM:
                if(( transform.localPosition ).y < ran_range.yMin)
                {
                    return true;
                }
                break;
            case ResUnitSprite.EAnim.WALK_U_ANIM:
                if(( transform.localPosition ).y > ran_range.yMax)
                {
                    return true;
                }
                break;
            case ResUnitSprite.EAnim.WALK_L_ANIM:
                if(( transform.localPosition ).x < ran_range.xMin)
                {
                    return true;
                }
                break;
            case ResUnitSprite.EAnim.WALK_R_ANIM:
                if(( transform.localPosition ).x > ran_range.xMax)
                {
                    return true;
                }
                break;
            case ResUnitSprite.EAnim.ATACK_F_ANIM:
                return false;
            default:
                return false;
        }
        return false;
    }

    /// <summary>
    /// Maps each walk to its opposite direction; anything else becomes STAND_R.
    /// </summary>
    ResUnitSprite.EAnim ReverseWalk(ResUnitSprite.EAnim cond_anime)
    {
        switch(cond_anime)
        {
            case ResUnitSprite.EAnim.WALK_F_ANIM:
                return ResUnitSprite.EAnim.WALK_U_ANIM;
            case ResUnitSprite.EAnim.WALK_U_ANIM:
                return ResUnitSprite.EAnim.WALK_F_ANIM;
            case ResUnitSprite.EAnim.WALK_L_ANIM:
                return ResUnitSprite.EAnim.WALK_R_ANIM;
            case ResUnitSprite.EAnim.WALK_R_ANIM:
                return ResUnitSprite.EAnim.WALK_L_ANIM;
            case ResUnitSprite.EAnim.ATACK_F_ANIM:
                return ResUnitSprite.EAnim.STAND_R_ANIM;
            default:
                return ResUnitSprite.EAnim.STAND_R_ANIM;
        }
    }

}
