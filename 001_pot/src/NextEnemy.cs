/*
 * Drives one preview sprite of an upcoming enemy. changeCharaSprite loads its unit sprite, level
 * label and walk animation and scales it to a two-unit height, doUpdate advances the animation,
 * and DelDirect plays a grow-and-fade exit frame by frame. FadeOut keeps the shadow renderer's
 * colour in step with the sprite. The remaining members are thin wrappers over the transform,
 * visibility and sprite.
 */
using UnityEngine;
using System;

public class NextEnemy : MonoBehaviour
{
    [SerializeField]
    private CharaSprite charaSprite;
    [SerializeField]
    private LevelLabel levelLabel;
    [SerializeField]
    private SpriteRenderer kage;
    [SerializeField]
    private Transform root;
    /// <summary>
    /// Scale that DelDirect grows each frame; changeCharaSprite resets it to the object's current x
    /// scale.
    /// </summary>
    private float chara_scale = 1.0f;
    int wave = -1;

    public ResUnitSprite ResSprite
    {
        get { return charaSprite.ResSprite; }
        set { charaSprite.ResSprite = value; }
    }

    public ResUnitSprite.EAnim AnimId
    {
        get { return charaSprite.AnimId; }
        set { charaSprite.AnimId = value; }
    }

    public bool visible
    {
        get { return charaSprite.visible; }
        set { charaSprite.visible = value; }
    }

    public Vector3 location
    {
        get { return gameObject.transform.localPosition; }
        set { gameObject.transform.localPosition = value; }
    }

    public Vector3 scale
    {
        get { return gameObject.transform.localScale; }
        set { gameObject.transform.localScale = value; }
    }
    public LevelLabel LevelLabel { get { return levelLabel; } }

    public void Del()
    {
        UnityEngine.Object.Destroy(this.gameObject);
    }

    /// <summary>
    /// Call this once per frame until it returns true. Scale grows by deltaTime*speed and alpha
    /// drops twice as fast, e.g. speed 1 at 0.02 s per frame adds 0.02 to the scale and removes
    /// 0.04 alpha. The result is true only once the x scale has reached 1.5 and alpha is at or
    /// below 0.
    /// </summary>
    public bool DelDirect(float speed)
    {
        bool move_bool = true;
        float move_speed = Time.deltaTime * speed;
        float trans_speed = move_speed * 2;
        chara_scale += move_speed;
        // Rebuilds the scale from chara_scale on each call, so x and y stay equal and z stays 1.
        this.scale = new Vector3(chara_scale, chara_scale, 1f);
        if (this.scale.x < 1.5f)
        {
            move_bool = false;
        }
        if (!FadeOut(trans_speed))
        {
            move_bool = false;
        }
        return move_bool;
    }


    public void doUpdate()
    {
        if (charaSprite != null && charaSprite != null)
        {
            charaSprite.doUpdateSprite(Time.deltaTime);
        }
    }

    public void changeCharaSprite(CharaParameter cp)
    {
        this.levelLabel.setValue(cp.mstUnit.Zokusei, cp.level);
        this.ResSprite = RuntimeData.GetUnitSprite(cp.mstUnit.Id);

        this.AnimId = ResUnitSprite.EAnim.WALK_F_ANIM;
        this.visible = true;

        // 2 m を標準身長とする
        float size = 2f;
        // Divides the target height by the sprite's height in units, e.g. a 4-unit-tall sprite
        // gives 0.5. Only root is scaled, so chara_scale below reads the object's own scale, not
        // this one.
        float scale = size / charaSprite.sprite.bounds.size.y;
        if (root != null)
        {
            root.transform.localScale = new Vector3(scale, scale, 1.0f);
        }
        chara_scale = base.transform.localScale.x;
    }

    public CharaSprite spriteRenderer
    {
        get { return charaSprite; }
    }

    /// <summary>
    /// キャラの座標Z : もはや使わん
    /// </summary>
    /// <returns></returns>
    public float getObjPosZ()
    {
        Vector3 pos = gameObject.transform.localPosition;
        return pos.z;
    }
    public void setObjPos(Vector3 pos)
    {
        gameObject.transform.localPosition = pos;
    }
    public void ObjPosAdd(Vector3 pos)
    {
        gameObject.transform.localPosition += pos;
    }
    public Vector3 getObjPos()
    {
        return gameObject.transform.localPosition;
    }

    public void Appear(Vector3 pos, Sprite sr)
    {
        this.setObjPos(pos);
        this.spriteRenderer.sprite = sr;
        this.gameObject.SetActive(true);
    }

    public void Appear(Sprite sr)
    {
        this.spriteRenderer.sprite = sr;
        this.gameObject.SetActive(true);
    }
    public void Appear(Vector3 pos)
    {
        this.gameObject.transform.localPosition = pos;
        this.gameObject.SetActive(true);
    }
    public void Appear()
    {
        this.gameObject.SetActive(true);
    }
    public void Hidden()
    {
        this.gameObject.SetActive(false);
    }
    public void Transparency(float a)
    {
        this.spriteRenderer.trasparency = a;
    }
    public bool FadeOut(float speed)
    {
        //------ フェードアウトー アルファ値 ------//
        //　スプライトのアルファ値をspeed値ずつ減らしていくことで透明にしていく
        charaSprite.trasparency = this.spriteRenderer.color.a - speed;
        // Copies the sprite colour, alpha included, onto the shadow so both fade together; FadeIn
        // has no such step.
        kage.color = charaSprite.color;
        if (charaSprite.color.a > 0f)
        {
            //　アルファ値が０より大きければまだ減らすので false 
            return false;
        }
        //　アルファ値が０以下なら true
        return true;
    }
    public bool FadeIn(float speed)
    {
        //------ フェードイン　アルファ値 ------//
        //　スプライトのアルファ値をspeed値ずつ増やしていくことで可視状態にしていく
        charaSprite.trasparency = this.spriteRenderer.color.a + speed;
        if (this.spriteRenderer.color.a < 1f)
        {
            return false;
        }
        return true;
    }
}
