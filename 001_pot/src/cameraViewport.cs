/*
 * Sets the camera's viewport rect so that a world-space box takes its share of a reference area 72
 * by 48 units centered on the world origin. Start takes that box from viewportBox, or uses 72x48
 * at the origin, and passes it to fitToRect. virticalSizeAdj is a separate public step that
 * rescales orthographicSize by the main camera's aspect.
 */
using UnityEngine;

public class cameraViewport : MonoBehaviour {
    public  BoxCollider2D           viewportBox;

    // Use this for initialization
    void Start () {
        //ボックスのview領域
        if(viewportBox!=null)
        {
            Rect rct =  new Rect();
            
            rct.width = viewportBox.size.x;
            rct.height = viewportBox.size.y;
            // World center is the collider offset plus the object position; scale and rotation are
            // not applied.
            rct.center = new Vector2(viewportBox.center.x+viewportBox.gameObject.transform.position.x,viewportBox.center.y+viewportBox.gameObject.transform.position.y);

            fitToRect(rct);
        }
        else
        {
            Rect rct =  new Rect();
           
            rct.width = 72;
            rct.height = 48;
            rct.center = Vector2.zero;
                fitToRect(rct);

        }
	}
    public void virticalSizeAdj(){
        Camera cam = this.gameObject.GetComponent<Camera>();
        Camera maincam = Camera.main;

        //ビューサイズがローカル最大値()に対して、縦が広すぎなら、画面サイズに応じて調整修正する
    	if (cam.isOrthoGraphic) {
                float screen_aspect = maincam.aspect;
                if (screen_aspect>(1.5f)) {
                    screen_aspect = 1.5f;
                }
                // The aspect is capped at 1.5, so the ratio is 1.111 at 1.5 or wider, and 1.25 at
                // 4:3. It multiplies the current size, so each call compounds.
                float ratio = 1.6666666f /screen_aspect;

 					float tt = cam.orthographicSize * ratio;

                    cam.orthographicSize = tt;


          }  


    }

     void fitToRect(Rect layoutBox) //rectは座標算出（世界座標） size(物理座標)
    {
            Camera cam =  gameObject .GetComponent<Camera>();
     
            float _vaspect = (float)cam.pixelWidth/(float)cam.pixelHeight;

            float maxscrAspect = 1.5f;

            float _vcorrect_width = _vaspect;
            float _vcorrect_height = _vaspect;
            
            if (_vcorrect_height > maxscrAspect) {
                _vcorrect_height = maxscrAspect;
            }
            if (_vcorrect_width < maxscrAspect) {
                _vcorrect_width = maxscrAspect;
            }

            // The reference span is 72/ratiow wide and 48*ratioh tall: it widens on screens wider
            // than 1.5 and grows taller on narrower ones. At 16:9 it is 85.3 by 48, at 4:3 it is
            // 72 by 54.
            float ratiow = maxscrAspect / _vcorrect_width;
            float ratioh = maxscrAspect / _vcorrect_height;

            Vector2 sizenew =  new Vector2(layoutBox.width ,layoutBox.height  );
            Vector2 poscenter =  layoutBox.center;
            // World 0 maps to viewport 0.5. The default box gets width 0.844 at 16:9 and height
            // 0.889 at 4:3. All values are clamped to 0..1.
            poscenter.x = Mathf.Clamp((layoutBox.center.x/(72f/ratiow))+0.5f,0,1) ;
            poscenter.y = Mathf.Clamp(layoutBox.center.y/(48f*ratioh)+0.5f,0,1);
            
            sizenew.x = Mathf.Clamp(layoutBox.width/(72f/ratiow),0,1) ;
            sizenew.y = Mathf.Clamp(layoutBox.height/(48f*ratioh),0,1);

            Rect cment = cam.rect;
            cment.height = sizenew.y;
            cment.width = sizenew.x;
            // center is set after width and height so that the resized rect stays centered on
            // poscenter.
            cment.center = poscenter;
            cam.rect = cment;
    }


	// Update is called once per frame
	void Update () {
	
	}
}
