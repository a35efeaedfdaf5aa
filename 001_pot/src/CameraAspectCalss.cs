/*
 * Works out camera viewports that keep a base aspect ratio on screens of another shape. The
 * viewport is letterboxed or pillarboxed around the centre. AspectChk2 also halves the viewport
 * height in landscape.
 */
using UnityEngine;
using System;


public class CameraAspectCalss : MonoBehaviour {

    /// <summary>
    /// Any other orientation value, such as AutoRotation, throws an exception instead of returning.
    /// </summary>
    public static bool isGameLandscape()
    {
        // ディスプレイの画面向き
        if ((ScreenOrientation.LandscapeLeft == Screen.orientation) ||
            (ScreenOrientation.LandscapeRight == Screen.orientation) ||
            (ScreenOrientation.Landscape == Screen.orientation))
        {
            return true;
        }
        else if ((ScreenOrientation.Portrait == Screen.orientation) ||
                 (ScreenOrientation.PortraitUpsideDown == Screen.orientation))
        {
            return false;
        }
        else
        {
            throw new Exception("Unknown ScreenOrientation.");
        }
    }

	/// <summary>
	/// For example, with a base of 1920x1080 (about 1.78) on a 4:3 screen (about 1.33), the gap is
	/// 0.75, giving a viewport y of 0.125 and a height of 0.75. The x and y always come from this
	/// centring and ignore orgRect's x and y, while the width and height are scaled by orgRect.
	/// </summary>
	public void AspectChk(Camera camera , Rect orgRect, float baseWidth, float baseHeight) {
		
		//基準アスペクト比
		float baseAspect = (float)baseWidth / (float)baseHeight;
		
		//実機アスペクト比
		float realAspect = (float)Screen.width / (float)Screen.height;
		
		//アスペクト比が違うなら、テストカメラのRectプロパティの値が変わる
		if(!Mathf.Approximately(baseAspect, realAspect))
		{
			float aspectGap;
			Rect aspectRate;
			
			//基準アスペクト比が実機アスペクト比より大きい場合
			//つまり、基準比率(1920/1080=1.7777)の方が狭い場合は上下に黒帯ができる)
			if(baseAspect > realAspect)
			{
				aspectGap = (float)realAspect/(float)baseAspect;
				aspectRate = new Rect(0.0f, (1.0f - aspectGap) * 0.5f, 1.0f, aspectGap);
			}
			//違う場合 左右に黒帯ができる
			else
			{
				// For example, a screen aspect of 2.0 gives a gap of about 0.889 and an x offset
				// of about 0.056.
				aspectGap  = (float)baseAspect/(float)realAspect;
				aspectRate = new Rect((1.0f - aspectGap) * 0.5f, 0.0f, aspectGap, 1.0f);
			}
			
			camera.rect = new Rect(	aspectRate.x,
			                                   aspectRate.y,
			                                   orgRect.width 	* aspectRate.width,
			                                   orgRect.height 	* aspectRate.height);
		}
		//一緒なら基本値を設定
		else
		{
			camera.rect = orgRect;
		}	
	}

    /// <summary>
    /// Static, and it calls isGameLandscape, so it throws on unrecognised orientations. In
    /// landscape, orgRect's height is halved before the same letterbox calculation.
    /// </summary>
    public static void AspectChk2(Camera camera, Rect orgRect, float baseWidth, float baseHeight)
    {
        if (isGameLandscape())
        {
            orgRect = new Rect(orgRect.x, orgRect.y, orgRect.width, orgRect.height*0.5f);
        }
        //基準アスペクト比
        float baseAspect = (float)baseWidth / (float)baseHeight;

        //実機アスペクト比
        float realAspect = (float)Screen.width / (float)Screen.height;

        //アスペクト比が違うなら、テストカメラのRectプロパティの値が変わる
        if (!Mathf.Approximately(baseAspect, realAspect))
        {
            float aspectGap;
            Rect aspectRate;

            //基準アスペクト比が実機アスペクト比より大きい場合
            //つまり、基準比率(1920/1080=1.7777)の方が狭い場合は上下に黒帯ができる)
            if (baseAspect > realAspect)
            {
                aspectGap = (float)realAspect / (float)baseAspect;
                aspectRate = new Rect(0.0f, (1.0f - aspectGap) * 0.5f, 1.0f, aspectGap);
            }
            //違う場合 左右に黒帯ができる
            else
            {
                aspectGap = (float)baseAspect / (float)realAspect;
                aspectRate = new Rect((1.0f - aspectGap) * 0.5f, 0.0f, aspectGap, 1.0f);
            }

            camera.rect = new Rect(aspectRate.x,
                                               aspectRate.y,
                                               orgRect.width * aspectRate.width,
                                               orgRect.height * aspectRate.height);
        }
        //一緒なら基本値を設定
        else
        {
            camera.rect = orgRect;
        }
    }
}
