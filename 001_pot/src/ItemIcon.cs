/*
 * Pairs a count, stored in a headerNum, with an icon sprite; the sprite accessors tolerate a
 * missing renderer by returning null and ignoring sets.
 */
using UnityEngine;

public class ItemIcon : MonoBehaviour {

    [SerializeField]
    private headerNum m_headerNum;
    public int Value
    {
        get { return m_headerNum.value; }
        set { m_headerNum.setValue(value); }
    }

    [SerializeField]
    private SpriteRenderer m_iconSprite;
    public Sprite IconSprite
    {
        get { return (m_iconSprite != null) ? m_iconSprite.sprite : null; }
        set { if (m_iconSprite != null) m_iconSprite.sprite = value; }
    }

}
