/*
 * Vertical drag scroller that moves the origin transform. A drag adds the finger's y delta and
 * remembers it as velocity. After release, onUpdate keeps moving by that velocity, dividing it by
 * 1.25 every frame. Both paths clamp origin's local y to the range scrollMin to scrollMax and stop
 * the motion at a bound. setInit sizes scrollMax from the item count.
 */
using UnityEngine;

public class select_scroll : Control {

    [SerializeField]
    private Transform origin;
    private float velocity;
    private bool focused = false;

    private float scrollMin = 14f;

    private float scrollMax = 22f;

    public float ScrollRange
    {
        get
        {
            // Returns 0 instead of a negative range if the bounds are inverted.
            if( scrollMax < scrollMin )
                return 0f;
            return scrollMax - scrollMin;
        }
    }

    public float ScrollPoint
    {
        get
        {
            // Offset of the current position from the top bound; 0 when fully scrolled up.
            return this.origin.localPosition.y - scrollMin;
        }
    }
    public override void onStart()
    {
        base.onStart();
    }

    public void setInit( int listCount )
    {
        this.setInit(listCount, 11f);
    }

    public void setInit( int listCount, float height )
    {
        // Four lines fit without scrolling. For 6 items of height 11, scrollMax = 14 + 2 × 11 + 1
        // = 37; with four or fewer items, the range is 0.
        int lineCount = 4;
        if( listCount <= lineCount )
        {
            // 最大値が下がってしまう
            scrollMax = 14f;
        }else
        {
            scrollMax = 14f + (listCount - lineCount) * height + 1f;
        }
    }

    public override void onUpdate()
    {
        // Inertia runs only while no finger is down. A release velocity of 1 then moves 0.8, 0.64
        // and so on in later frames.
        if( !focused )
        {
            velocity /= 1.25f;
            origin.transform.position += new Vector3( 0, velocity, 0 );

            if (origin.transform.localPosition.y >= scrollMax)
            {
                origin.transform.localPosition = new Vector3(0, scrollMax, 0);
                velocity = 0;
            }
            if (origin.transform.localPosition.y <= scrollMin)
            {
                origin.transform.localPosition = new Vector3(0, scrollMin, 0);
                velocity = 0;
            }
        }

        base.onUpdate();
    }

    public override void onPressed(Control sender, Vector2 pos, Vector2 dif)
    {
        focused = true;
    }
    public override void onReleased(Control sender, Vector2 pos, Vector2 dif)
    {
        focused = false;
    }

    public override void onMoved(Control sender, Vector2 pos, Vector2 dif)
    {
        origin.transform.position += new Vector3(0, dif.y, 0);
        // The last drag delta becomes the release velocity that onUpdate keeps applying.
        this.velocity = dif.y;

        if (origin.transform.localPosition.y >= scrollMax)
        {
            origin.transform.localPosition = new Vector3(0, scrollMax, 0);
            velocity = 0;
        }
        if (origin.transform.localPosition.y <= scrollMin)
        {
            origin.transform.localPosition = new Vector3(0, scrollMin, 0);
            velocity = 0;
        }
    }

    public override void onTaped(Control sender, Vector2 pos, Vector2 dif)
    {
        // Forwards the tap to the parent handler and to the tap event, passing the sender's Id and
        // status 2.
        if (controlOnTaped != null)
            controlOnTaped(this, pos, dif);

        if (onTapedEvent != null)
            onTapedEvent(sender, sender.Id, 2);
    }
}
