/*
 * Plays a party character's sprite animation on an object that turns to face the lookat camera
 * every frame, with an optional fading afterimage. Start records the starting local position. Each
 * frame the animation's move offset, scaled by localScale.y, is added to that start point, so
 * offsets never build up. The time field is both the animation clock and the idle timer, and
 * writes through AnimId reset it.
 */
using UnityEngine;

/// <summary>
/// ホームパーティ要ユニット
/// </summary>
public class HomePartyUnit : MonoBehaviour 
{
    public Camera lookat;
    public SpriteRenderer subSprite;
    public bool blurEnable = true;
    private string res_name = string.Empty;
    private ResUnitSprite resSprite;
    private ResUnitSprite.EAnim animId = ResUnitSprite.EAnim.STAND_R_ANIM;
    private float time;
    /// <summary>
    /// Base position for the animation offsets, captured in Start.
    /// </summary>
    private Vector3 initPosision = Vector3.zero;
    private int last_pat = 0;
    private float disolve = 0;
    /// <summary>
    /// The index comes from rnd.Next(Length-1), so ATACK_L is never chosen.
    /// </summary>
    private static ResUnitSprite.EAnim[] rndAnim = {ResUnitSprite.EAnim.WALK_F_ANIM,
                                            ResUnitSprite.EAnim.WALK_R_ANIM,
                                            ResUnitSprite.EAnim.ATACK_R_ANIM,
                                            ResUnitSprite.EAnim.ATACK_L_ANIM};
    
    
    public string ResName {
        get {
            return res_name;
        }
        set {
            res_name = value;
        }
    }

    /// <summary>
    /// Looks up the SpriteRenderer on each access.
    /// </summary>
    public Sprite sprite
    {
        get
        {
            return gameObject.GetComponent<SpriteRenderer>().sprite;
        }
        set
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = value;
        }
    }

    public ResUnitSprite UnitSprite
    {
        get
        {
            return resSprite;
        }
        // A multi-frame resource shows frame 1. A single-frame or null resource empties the
        // renderer, and null also makes Update stop animating.
        set
        {
            resSprite = value;
            if( resSprite != null)
            {
                if( resSprite.Sprites.Length == 1)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = null;
                }
                else
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = resSprite.Sprites[1];
                }
            }
            else
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = null;
            }
        }
    }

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
        

    // Use this for initialization
    void Start () 
    {
        subSprite.enabled = true;
        // Kept enabled but fully transparent until the first pattern change gives it a frame.
        subSprite.color = new Color(1,1,1,0);
        initPosision = this.transform.localPosition;

    }
    
    // Update is called once per frame
    void Update()
    {
        // lookat must be assigned, since it is read before the resource check.
        transform.LookAt(lookat.transform);
        if( resSprite != null)
        {
            if( animId!= ResUnitSprite.EAnim.ATACK_F_ANIM)
            {
                // Any state but standing, including ATACK_R and ATACK_L, is cut back to STAND_R
                // after 2 seconds unless it has already ended.
                if( (AnimId != ResUnitSprite.EAnim.STAND_R_ANIM) && (time > 2) )
                {
                    AnimId = ResUnitSprite.EAnim.STAND_R_ANIM;
                    this.time = 0;
                }
                else if( time > 30)
                {
                    System.Random rnd = new System.Random();
                    // Random.Next(1) always returns 0, so after 30 idle seconds a new animation is
                    // always picked.
                    if( rnd.Next(1) == 0)
                    {
                        animId = rndAnim[rnd.Next(rndAnim.Length-1)];
                        this.time = 0;
                    }
                }


            }
            updateAnimation();

            time += UnityEngine.Time.deltaTime;
        }
    }

    //	アニメーションの更新
    protected void updateAnimation(){
        //	get animation parameter
        Anim.SPRITE_ANIMATION anim = resSprite.AnimSet[(int)AnimId];
        if(Anim.isEnd(time, anim)){	//	end animation
            AnimId = ResUnitSprite.EAnim.STAND_R_ANIM;
            anim = resSprite.AnimSet[(int)animId];
        }
        
        //	check pattern change
        int sprite_index = 0;
        Vector3 move = Vector3.zero;
        
        int pat = Anim.stepAnim(time, anim, out sprite_index, out move);
        this.sprite = resSprite.Sprites[pat];

        // The position is rebuilt from the start point: a move of (0,0.5,0) at scale y 2 puts the
        // unit 1 unit above it, and a zero move returns it there.
        this.transform.localPosition = initPosision + move * this.transform.localScale.y;
        // Same fade as the free-roaming unit: alpha 0.8 on a change, then minus 0.2 per frame
        // until the renderer is hidden.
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
}
