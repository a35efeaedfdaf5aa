/*
 * Adjusts a camera's orthographic size and viewport once, at Awake, for the layout chosen in
 * Type1, then removes itself. It calls the base class's AspectChk with the serialized base
 * resolution and scales the size by baseWidth/800 and baseHeight/480. It then reshapes the rect
 * for the layout, limits width and height to their starting values and applies the rect.
 */
using UnityEngine;

public class MapCameraAspect : CameraAspectCalss
{
    public enum TYPE
    {
        SQUARE_CENTRAL,
        CARD_BOTTOM,
        MAP_SCEEN,
        BACK_SCEEN
    }

    public TYPE Type1;

    [SerializeField]
    public float baseWidth = 640;
    [SerializeField]
    public float baseHeight = 960;
    /// <summary>
    /// In Card_Bottom and Map_Sceen, Size sets the viewport height relative to the scaled width.
    /// </summary>
    [SerializeField]
    public float Size = 0.5f;
    // Use this for initialization
    void Awake ()
    {
        float width = 800;
        float height = 480;
        //初期設定で動的に位置調整
        AspectChk (camera, camera.rect, baseWidth, baseHeight);

        //アスペクトが変わったので位置調整
        gameObject.GetComponent<Camera> ().orthographicSize *= (baseWidth / width);
        // With the default 640 by 960, the size is multiplied by 0.8 × 2 = 1.6.
        gameObject.GetComponent<Camera> ().orthographicSize *= (baseHeight / height);

        //camera.rectを編集し、画面のサイズを編集する
        Rect wk;
        wk = new Rect ();
        wk.x = camera.rect.x;
        wk.y = camera.rect.y;
        wk.width = camera.rect.width;
        wk.height = camera.rect.height;
        float x = wk.width;
        float y = wk.height;

        switch (Type1)
        {
            case TYPE.SQUARE_CENTRAL:
                Square_Central (ref wk);
                break;
            case TYPE.CARD_BOTTOM:			//切り取り、画面下に合わせる
                Card_Bottom (ref wk);
                break;
            case TYPE.MAP_SCEEN:			//画面中央、最大の大きさ
                Map_Sceen (ref wk);
                break;
            // BACK_SCEEN returns here, so its rect is not applied and the component is not
            // destroyed.
            case TYPE.BACK_SCEEN:			
                Back_Sceen (ref wk);
			//アスペクト変更なし
                return;
        }

        //ここからは大きさを調整するだけ
        if (wk.width > x)
        {
            // Growth past the starting width or height is undone: the other side is divided by the
            // oversized one, which is then reset to its starting value.
            wk.height /= wk.width;
            wk.width = x;
        }

        if (wk.height > y)
        {
            wk.width /= wk.height;
            wk.height = y;
        }

        // Applied once; the component then destroys itself, so later aspect changes are not
        // followed.
        camera.rect = wk;

        //一回機能をゴミに
        Destroy (this);
    }

    void Square_Central (ref Rect rec)
    {
    }

    /// <summary>
    /// Sized the same way as Map_Sceen, but the rect keeps its x and y.
    /// </summary>
    void Card_Bottom (ref Rect rec)
    {
        float a = 0;
		
        if (baseWidth > baseHeight)
        {			
            a = baseHeight / baseWidth;
            rec.width *= a;
            a = Size / a;
            rec.height *= a;
        } else
        {
            a = baseWidth / baseHeight;
            rec.width *= a;
            a = Size / a;
            rec.height *= a;
        }
    }

    void Map_Sceen (ref Rect rec)
    {
        float a = 0;
		
        if (baseWidth > baseHeight)
        {			
            a = baseHeight / baseWidth;
            rec.width *= a;
            a = Size / a;
            rec.height *= a;
        } else
        {
            a = baseWidth / baseHeight;
            rec.width *= a;
            a = Size / a;
            rec.height *= a;
        }

        // Centres the viewport. Example with 640 by 960 and Size 0.5 on a full rect: width 0.667,
        // height 0.5/0.667 = 0.75, x 0.167 and y 0.125; the later limits leave it unchanged.
        rec.x = (1 - rec.width) / 2.0f;
        rec.y = (1 - rec.height) / 2.0f;
    }

    void Back_Sceen (ref Rect rec)
    {
        float a = 0;
		
        if (baseWidth > baseHeight)
        {			
            a = baseHeight / baseWidth;
            rec.width *= a;
            a = Size / a;
            rec.height *= a;
        } else
        {
            a = baseWidth / baseHeight;
            rec.height *= a;
            a = Size / a;
            rec.height *= a;
        }

        rec.y = 0;
        rec.height = 1;
    }
}
