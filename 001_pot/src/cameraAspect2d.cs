/*
 * Fits a fixed design area (size, default 48 by 72 world units) into the screen the camera starts
 * on. Awake picks a layout once by noViewpot: one shrinks cam.rect to a centered box of the design
 * aspect, the other keeps the full screen and makes the orthographic height larger when needed.
 * BoundsToScreen maps world bounds to a pixel rect.
 */
using UnityEngine;

public class cameraAspect2d : MonoBehaviour {
        [SerializeField]
        private bool		noViewpot;
        // 端末画面領域
        public Rect			orgPixcelRect;	// 描画可能ピクセル領域（起動直後に決めて、あとは固定）
        /// <summary>
        /// Screen aspect read from the camera on the first layout call; zero means not read yet.
        /// </summary>
        private float		device_aspect;
        [SerializeField]
        private Vector2		size= new Vector2(48,72);
        [SerializeField]
        private Vector2		center= new Vector2(24,36);	// サイズの中心座標
	void Awake () {
            if(noViewpot)
                 orthoLayout();
                else
                  orthoLayoutViewport();
        }
	// Use this for initialization
	void Start () {
	
	}

        void orthoLayoutViewport()
        {
        	
            Camera cam = this.gameObject.GetComponent<Camera>();
            orgPixcelRect = cam.pixelRect;      
            if(device_aspect==0)
                device_aspect = cam.aspect;

            //サイズを上下左右の指定でならになるよう動的に生成（screenspace-followstretchのこと）
            float layout_aspect = (float)size.x / (float)size.y;

            Rect rect =  new Rect();
            Vector2 center_v = new Vector2( center.x/size.x,center.y/size.y);
            if (device_aspect == layout_aspect) {
                rect.width =1;
                rect.height =1;
                rect.center = center_v;
            }
            else if (device_aspect > layout_aspect) {

                // Wider screen: full height, narrower width. Example: 16:9 (1.778) against 48x72
                // (0.667) gives width 0.375, spanning x 0.3125 to 0.6875.
                float width_ = layout_aspect/device_aspect;
                rect.width = width_;
                rect.height = 1;
                rect.center = center_v;

            }
            else if (device_aspect < layout_aspect) {
                float height_ = device_aspect /layout_aspect;
                rect.width = 1;
                rect.height = height_;
                rect.center = center_v;
            }

            // Half the design height and the design aspect make exactly size.x by size.y visible
            // inside the shrunken rect.
            cam.rect = rect;
            cam.orthographicSize = (size.y/2f);
            cam.aspect = layout_aspect;
          }

          void orthoLayout()
        {
            
            Camera cam = this.gameObject.GetComponent<Camera>();
            orgPixcelRect = cam.pixelRect;      
            if(device_aspect==0)
                device_aspect = cam.aspect;

            //サイズを上下左右の指定でならになるよう動的に生成（screenspace-overlay)
            float layout_aspect = size.x/size.y;

            Rect rect =  new Rect();
            Vector2 center_v = new Vector2( center.x/size.x,center.y/size.y);
            if (device_aspect == layout_aspect) {
                rect.width =1;
                rect.height =1;
                rect.center = center_v;
            }
            else if (device_aspect > layout_aspect) {

                float width_ = layout_aspect/device_aspect;
                rect.width = width_;
                rect.height = 1;
                rect.center = center_v;

            }
            
            else if (device_aspect < layout_aspect) {
                float height_ = device_aspect / layout_aspect;
                rect.width = 1;
                rect.height = height_;
                rect.center = center_v;
                // Narrower screen: the height grows so the full design width still fits. Example:
                // aspect 0.5 gives height_ 0.75, size.y 96, width 96 × 0.5 = 48. size is changed
                // in place.
                size.y /=height_;
            }

            cam.orthographicSize = (size.y /2f);
            cam.aspect = device_aspect;
        
        }

        /// <summary>
        /// Projects the min and max corners to screen pixels; their difference gives width and
        /// height.
        /// </summary>
        public Rect BoundsToScreen( Bounds bounds) 
        {
            Camera cam = gameObject.GetComponent<Camera>();
            Vector3 LB = cam.WorldToScreenPoint (bounds.min);
            Vector3 RT = cam.WorldToScreenPoint (bounds.max);
            return new Rect(LB.x,LB.y,RT.x-LB.x,RT.y-LB.y);
            
        }
}
