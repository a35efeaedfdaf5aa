/*
 * Sizes, places and moves an orthographic map camera for a ResMap.MapAttribute, letting touches
 * drag and pinch-zoom it inside a computed range. InitCameraSize fits the map's base area plus
 * margins and a HUD strip into a fixed 12.1 by 8.1 display area. From that fit it derives a
 * reduced scale and a start position, and passes them to Init, which sets the orthographic sizes,
 * makes a muted clone camera when none is assigned, and calls CameraSizeInit to build the
 * scrollable and visible rectangles. setMoveViewRect turns those rectangles into move_view_rect,
 * the box that CameraMoveCtrl clamps this transform's position to after drags, zoom steps, sweep
 * steps and each ModeScroll call. InitCameraSize has to run before the input and sweep methods,
 * because every rectangle and size they read is set there. Update is empty, so ScrollUpdate,
 * PinchPlay and SurroundingsUpdate act only when called, and ScrollUpdate reads input only while
 * Focus is on.
 */
using UnityEngine;
using System;

using Calrivio;

/// <summary>
/// MapCamera
/// </summary>
public class MapCamera : MonoBehaviour
{
    /// <summary>
    /// カメラの移動範囲
    /// </summary>
    private const float margin_left = 0.2f;
    /// <summary>
    /// Margins are in the same units as baseMapSize. Left plus right totals 1.5 and top plus bottom
    /// totals 2.0, which matches the 2 that InitCameraSize divides by the scale on its refinement
    /// pass.
    /// </summary>
    private const float margin_right = 1.0f + 0.3f;
    private const float margin_top = 0.5f;
    private const float margin_bottom = 1.0f + 0.5f;

    /// <summary>
    /// Lower bound for ScrollOrthographic: any smaller requested size is raised to 2.5, so zooming
    /// in stops there.
    /// </summary>
    private const float cameraMinScrollOrthographic = 2.5f;

    /// <summary>
    /// カメラのモード設定
    /// </summary>
    private CameraMode camera_mode = CameraMode.scroll;
    /// <summary>
    /// normal is the zoomed-out whole-map state, in which there is no drag handling and no clamp;
    /// scroll is the zoomed-in state, in which TouchPlay drags and CameraMoveCtrl clamps.
    /// </summary>
    public enum CameraMode
    {
        normal,
        scroll,
    }

    public delegate void CameraScrollEvent ();
    
    #region Component
    /// <summary>
    /// メインカメラ
    /// </summary>
    [SerializeField]
    private Camera map_camera;

    /// <summary>
    /// マップ全体が映る用のカメラ
    /// </summary>
    [SerializeField]
    private Camera all_map_camera;

    /// <summary>
    /// Either the serialized camera or the muted clone that Init makes when none is assigned.
    /// </summary>
    public Camera AllMapCamera
    {
        get
        {
            return all_map_camera;
        }
    }

    #endregion Component

    #region Variable

    /// <summary>
    /// カメラが見ている場所
    /// </summary>
    private Rect view_rect_sa;
    /// <summary>
    /// scroll_view_rect covers the map, or the base area on any axis where the map is smaller.
    /// move_view_rect is that rect shrunk by the visible ViewRect, giving the allowed range for the
    /// camera position.
    /// </summary>
    private Rect scroll_view_rect;
    private Rect move_view_rect;

    /// <summary>
    /// 全体が見えているカメラの描画対象
    /// </summary>
    private int _cullingMask;
    /// <summary>
    /// 全体が見えているカメラの描画優先順
    /// </summary>
    private float _depth;

    /// <summary>
    /// now_map_size is ViewSize divided by 64. baseMapSize is the 11 by 6 area normally in view, or
    /// the full map size when InitCameraSize runs with allViwe.
    /// </summary>
    private Vector2 now_map_size;
    private Vector2 baseMapSize;
    private Vector2 displayArea;
    /// <summary>
    /// ViewLoacation divided by 64 and by the pre-HUD scale, kept for the MapMin and MapMax bounds.
    /// </summary>
    private Vector3 offsetPos;
    private ResMap.MapAttribute res_map_data;
    /// <summary>
    /// Final scale from InitCameraSize, which is display_over_size; for the default 11 by 6 base it
    /// works out to about 0.914. holdCharaScale reads it.
    /// </summary>
    private float now_view_reduced_scale = 1f;

    /// <summary>
    /// view_change flips in ViewChange; change_after_pos keeps the camera position from before the
    /// whole-map layout so it can be put back.
    /// </summary>
    private bool view_change;
    private Vector3 change_after_pos = Vector3.zero;

    /// <summary>
    /// map_scroll gates TouchPlay. lag and lag_timer delay turning it back on by lag_deray seconds
    /// after isMapScroll is set true.
    /// </summary>
    private bool map_scroll = true;
    private bool lag;
    private float lag_timer;
    private float lag_deray = 0.1f;

    /// <summary>
    /// World point under the finger at the last press or move, used as the reference for the next
    /// drag delta.
    /// </summary>
    private Vector3 last_pos;

    /// <summary>
    /// Sweep speed in units per second, set by SurroundingsStart.
    /// </summary>
    private float surroundings_speed = 1f;

    /// <summary>
    /// backDist is the finger distance at the last applied zoom step, where 0 means not yet
    /// measured. pinch_timer counts the 0.5 s hold that must pass before a pinch starts.
    /// </summary>
    private bool pinch_active;
    private Vector3 last_pinch1;
    private Vector3 last_pinch2;
    private float backDist;
    private float pinch_timer;
    private float pinch_deray = 0.5f;

    #endregion Variable

    #region カメラ変数
    /// <summary>
    /// 拡大時の倍率（ズーム時の綺麗さ）
    /// </summary>
    private float scroll_orthographic_size = 4.05f;
    /// <summary>
    /// マップ全体が見える倍率
    /// </summary>
    private float whole_area_orthographic_size = 10.05f;
    /// <summary>
    /// 通常時の倍率(ユニットが見やすい倍率)
    /// </summary>
    private float normal_orthographic_size = 5.625f;

    /// <summary>
    /// 拡大時の表示サイズ
    /// </summary>
    private Rect scroll_camera_rect;
    private Rect normal_camera_rect;
    /// <summary>
    /// 拡大時のカメラ位置
    /// </summary>

    private Vector3 normal_camera_pos;

    /// <summary>
    /// Camera local position captured on the first InitCameraSize; later calls reset the camera to
    /// it before recomputing. A captured position of exactly zero counts as not captured, so it is
    /// taken again.
    /// </summary>
    private Vector3 defalut_map_camera = Vector3.zero;


    /// <summary>
    /// MapMinX
    /// Camera限界の判定
    /// </summary>
    /// <value>The map minimum x.</value>
    public float MapMinX
    {
        get
        {
            // world_to_local is how far this transform has moved from the position Init stored, so
            // the bound travels with the camera. At the start position with zero offset, MinX is
            // 0.2 and MaxX is 11 + 0 + 0 - 1.3 + 1 = 10.7.
            float world_to_local = LocalPositionX - normal_camera_pos.x;
            float result = offsetPos.x + world_to_local + margin_left;
            return result;
        }
    }
    /// <summary>
    /// MapMaxX
    /// Camera限界の判定
    /// </summary>
    /// <value>The map Max x.</value>
    public float MapMaxX
    {
        get
        {
            float world_to_local = LocalPositionX - normal_camera_pos.x;
            float result = baseMapSize.x + offsetPos.x + world_to_local - margin_right + 1;
            return result;
        }
    }
    /// <summary>
    /// MapMinY
    /// Camera限界の判定
    /// </summary>
    /// <value>The map minimum y.</value>
    public float MapMinY
    {
        get
        {
            float world_to_local = LocalPositionY - normal_camera_pos.y;
            // With zero shift and offset, MinY is margin_bottom (1.5) and MaxY is baseMapSize.y (6
            // by default); no top margin is subtracted.
            float result = offsetPos.y + world_to_local + margin_bottom;
            return result;
        }
    }
    /// <summary>
    ////MapMaxY
    /// Camera限界の判定
    /// </summary>
    /// <value>The map Max y.</value>
    public float MapMaxY
    {
        get
        {
            float world_to_local = LocalPositionY - normal_camera_pos.y;
            float result = baseMapSize.y + offsetPos.y + world_to_local;
            return result;
        }
    }
    #endregion カメラ変数

    #region Function Camera
    /// <summary>
    /// カメラ限界をカメラに反映させるためのメソッド
    /// </summary>
    public void ViewChange ()
    {
        // Each call switches between the whole-map layout, where baseMapSize becomes the full map
        // size, and the default layout.
        view_change = !view_change;
        if (view_change)
        {
            // Saved before InitCameraSize moves the camera, so returning to the default layout
            // puts the camera back where the user left it.
            change_after_pos = map_camera.transform.localPosition;
        }
        InitCameraSize (res_map_data, map_camera, view_change);
        if (!view_change)
        {

            map_camera.transform.localPosition = change_after_pos;
        }

        // Clamp to the move range just rebuilt.
        CameraMoveCtrl ();
    }
    /// <summary>
    /// キャラのサイズを維持するために使う
    /// </summary>
    /// <returns>The chara scale.</returns>
    /// <param name="target">Target.</param>
    public Vector3 holdCharaScale (Camera target)
    {
        // Example: with the default final scale of about 0.914, characters get 0.731 on x and y,
        // while z stays 1.
        float scl = now_view_reduced_scale * 0.8f;

        return new Vector3 (scl, scl, 1);
    }
    /// <summary>
    /// Map情報を学習して
    /// MAPのカメラの中での表示サイズを設定する
    /// </summary>
    /// <param name="attribute">Attribute.</param>
    /// <param name="mCamera">M camera.</param>
    public void InitCameraSize (ResMap.MapAttribute attribute, Camera mCamera, bool allViwe = false)
    {
        // プレファブで設定した位置
        if (defalut_map_camera == Vector3.zero)
        {
            defalut_map_camera = mCamera.transform.localPosition;
        } else
        {
            mCamera.transform.localPosition = defalut_map_camera;
        }

        res_map_data = attribute;

        // MAPの表示サイズ
        now_map_size = new Vector2 (res_map_data.ViewSize.x / 64, res_map_data.ViewSize.y / 64);
        // 基準となる大きさの算出
        baseMapSize = new Vector2 (11, 6);
        // allViwe makes the full map the base area, so the margins and scales below are fitted to
        // the whole map instead of to an 11 by 6 window.
        if (allViwe)
        {
            baseMapSize = now_map_size;
        }
        float display_over_size = 1;
        //上にHUDが開く分バトルのview位置を調整する
        Vector2 hud_offset = new Vector2 (0, 0.8f);

        // Fixed area that the map plus margins must fit into; every scale below is this divided by
        // a needed area.
        Vector2 base_display_size = new Vector2 (12.1f, 8.1f);

        // The needed area is the base plus the margins. For an 11 by 6 base that is 12.5 by 8.0,
        // giving scales of 12.1/12.5 = 0.968 and 8.1/8.0 = 1.0125.
        Vector2 displayArea = new Vector2 (baseMapSize.x + margin_right + margin_left, baseMapSize.y + margin_top + margin_bottom);
        Logger.battle.log ("displayArea" + displayArea);
        //保存されているサイズから最低推奨サイズを作る
        Vector3 minViewScale = new Vector3 ();
        minViewScale.x = base_display_size.x / displayArea.x;
        minViewScale.y = base_display_size.y / displayArea.y;
        minViewScale.z = 1;
        // scroll_orthographic_size 4.05f
        //今の比率を見て一番縮小率が高くなるほうで表示をする
        //最低比較対象
        float onScale = 1;
        // The smaller scale wins so that both axes fit; in the example it is 0.968, from the
        // width.
        if (minViewScale.x < minViewScale.y)
        {
            onScale = minViewScale.x;
        } else
        {
            onScale = minViewScale.y;
        }
        now_view_reduced_scale = onScale;
        //仮に表示エリアを作る
        Logger.battle.log ("1:1:1" + minViewScale);
        // The margins are divided by the scale and the fit is solved once more. For the example, x
        // needs 11 + 1.5/0.968 = 12.55 and y needs 6 + 2/0.968 = 8.07, giving about 0.964. Only
        // one refinement pass is made, and it is skipped when the scale is exactly 1.
        if (now_view_reduced_scale != 1)
        {
            displayArea.x = baseMapSize.x + (margin_left + margin_right) / onScale;
            displayArea.y = baseMapSize.y + 2 / onScale;
            minViewScale.x = base_display_size.x / displayArea.x;
            minViewScale.y = base_display_size.y / displayArea.y;
            minViewScale.z = 1;

            if (minViewScale.x < minViewScale.y)
            {
                onScale = minViewScale.x;
            } else
            {
                onScale = minViewScale.y;
            }
            now_view_reduced_scale = onScale;
        }
        // The 0.8 HUD strip is added on y and the fit is repeated. For the default base, y becomes
        // 8.87 and 8.1/8.87 = 0.914, which is below 0.964, so display_over_size is about 0.914,
        // the scale finally used.
        displayArea.x += hud_offset.x;
        displayArea.y += hud_offset.y;
        minViewScale.x = base_display_size.x / displayArea.x;
        minViewScale.y = base_display_size.y / displayArea.y;
        minViewScale.z = 1;

        if (minViewScale.x < minViewScale.y)
        {
            display_over_size = minViewScale.x;
        } else
        {
            display_over_size = minViewScale.y;
        }
        //マージンで上記の要素を確保出来るように動作させる

        Vector3 normalCameraPos = new Vector3 ();

        normalCameraPos.x = mCamera.transform.localPosition.x;
        normalCameraPos.x += normalCameraPos.x * 0.5f * (1 - now_view_reduced_scale);
        normalCameraPos.x += 0.55f / now_view_reduced_scale;

        normalCameraPos.y = mCamera.transform.localPosition.y;
        normalCameraPos.y += -0.5f / now_view_reduced_scale;

        normalCameraPos.z = mCamera.transform.localPosition.z;
        //オフセットで移動させ
        //マージンで調整する
        offsetPos = new Vector3 (res_map_data.ViewLoacation.x / 64 / now_view_reduced_scale, res_map_data.ViewLoacation.y / 64 / now_view_reduced_scale, 0);
        Logger.battle.log ("MapCameraOffset:" + offsetPos);
        normalCameraPos += offsetPos;

        Vector3 scrollCameraPos = new Vector3 ();
        scrollCameraPos.x = normalCameraPos.x;
        scrollCameraPos.y = normalCameraPos.y;
        scrollCameraPos.z = normalCameraPos.z;

        //Scale解除テスト
        float beforScale = base_display_size.x / now_view_reduced_scale - now_map_size.x;
        float beforScaleH = base_display_size.y / now_view_reduced_scale - now_map_size.y;
        float afterScale = base_display_size.x / display_over_size - now_map_size.x;
        float afterScaleH = base_display_size.y / display_over_size - now_map_size.y;

        // The position is rebuilt from the map's ViewLoacation/64, shifted by (-0.5, 0.5), then
        // adjusted by half the spare display, minus the margins and plus half the map. Of
        // mCamera's own position, only its z is used here.
        scrollCameraPos = new Vector3 (0, 0, mCamera.transform.localPosition.z) + new Vector3 (res_map_data.ViewLoacation.x / 64, res_map_data.ViewLoacation.y / 64, 0) + new Vector3 (-0.5f, 0.5f);
        scrollCameraPos.x += beforScale / 2.0f;
        scrollCameraPos.y += beforScaleH / 2.0f;

        // Each margin grows as the scale drops, as margin * (2 - scale). With 0.964 the left
        // margin becomes 0.2 * 1.036 = 0.207 and the bottom one 1.5 * 1.036 = 1.55.
        float hoge1 = margin_left + margin_left * (1 - now_view_reduced_scale);
        hoge1 *= 1.0f;
        float hoge2 = margin_bottom + margin_bottom * (1 - now_view_reduced_scale);
        hoge2 *= 1.0f;

        scrollCameraPos.x -= hoge1;
        scrollCameraPos.y -= hoge2;
        scrollCameraPos.x += now_map_size.x / 2.0f;
        scrollCameraPos.y += now_map_size.y / 2.0f;

        // In the default layout, half the extra spare space from the HUD step is added, scaled by
        // final over pre-HUD scale. For the example that is (2.24 - 1.55)/2 * 0.914/0.964 = 0.33
        // added to x. The whole-map layout skips this step.
        if (!allViwe)
        {

            //横限界がある場合の矯正
            float addval = (afterScale - beforScale) / 2;
            float addvalH = (afterScaleH - beforScaleH) / 2;
            scrollCameraPos.x += addval * (display_over_size / now_view_reduced_scale);
            scrollCameraPos.y += addvalH * (display_over_size / now_view_reduced_scale);
        }

        // From here the final scale replaces the pre-HUD one, and the same position serves as both
        // the normal and the scroll position.
        onScale = display_over_size;
        now_view_reduced_scale = onScale;
        normalCameraPos = scrollCameraPos;
        mCamera.transform.localPosition = normalCameraPos;
        Init (onScale, normalCameraPos, scrollCameraPos, baseMapSize);

    }

    /// <summary>
    /// カメラ情報の初期化
    /// </summary>
    /// <param name="normalCameraPos">通常時に移動させるカメラの位置</param>
    /// <param name="scrollCameraPos">スクロール時に移動させるカメラの位置</param>
    /// <param name="screenSize">見え方の設定。マップ全体が見える倍率で基準として残す</param>
    /// <param name="base_m_size">Base m size.</param>
    private void Init (float screenSize, Vector3 normalCameraPos, Vector3 scrollCameraPos, Vector3 base_m_size)
    {
        // マップ全体を見える時のカメラ倍率
        normal_orthographic_size = 4.05f / screenSize;
        // マップ全体を見えるときのカメラ位置
        normal_camera_rect = new Rect (map_camera.rect);
        normal_camera_pos = normalCameraPos;
        // スクロール（キャラクター位置）に合わせたカメラ倍率
        scroll_orthographic_size = 4.05f / screenSize;
        // The normal and scroll sizes start equal at 4.05 divided by the scale, for example
        // 4.05/0.914 = 4.43. The full-screen correction further down enlarges only the scroll
        // size.
        map_camera.orthographicSize = scroll_orthographic_size;
        //スクロール時のカメラ位置
        map_camera.transform.localPosition = scrollCameraPos;
        // ユニット配置が決定してから
        CameraSizeInit ();

        // LocalPositionVector2 moves this component's transform, while the lines above moved
        // map_camera.transform; both end with the same x and y.
        LocalPositionVector2 = normal_camera_pos;
        map_camera.orthographicSize = normal_orthographic_size;
        map_camera.rect = normal_camera_rect;
        // マップ全体画面
        if (all_map_camera == null)
        {
            // Without an assigned whole-map camera, this GameObject is cloned and the clone's
            // MapCamera is removed. Its culling mask and depth are saved and then zeroed, so it
            // draws nothing. PinchPlay uses it only to convert touch points, and this class never
            // changes its size, so finger distances keep a fixed scale while map_camera zooms.
            GameObject _obj = Instantiate (gameObject) as GameObject;
            _obj.name = "all_map_camera";
            _obj.transform.parent = transform.parent;
            _obj.transform.localPosition = transform.localPosition;
            Destroy (_obj.GetComponent<MapCamera> ());
            all_map_camera = _obj.GetComponent<Camera> ();

            _cullingMask = all_map_camera.cullingMask;
            all_map_camera.cullingMask = 0;
            _depth = all_map_camera.depth;
            all_map_camera.depth = 0;

        }
        // 拡大状態に再設定
        OrthographicViewSize = scroll_orthographic_size;
        map_camera.rect = scroll_camera_rect;

        Mode = CameraMode.scroll;


        // Turns a partial-height viewport into a full-screen one while keeping pixels per unit.
        // Orthographic size is half the viewport height in world units, so a 0.8-high rect
        // multiplies the size by 1.25 before the rect becomes 0..1.
        if (map_camera.rect.height < 1)
        {
            map_camera.orthographicSize *= (1 / map_camera.rect.height);
        }
        map_camera.rect = new Rect (0, 0, 1, 1);

        // scroll_orthographic_size and scroll_camera_rect now hold the full-screen values that
        // Mode and ScrollOrthographic use later.
        scroll_orthographic_size = map_camera.orthographicSize;
        scroll_camera_rect = new Rect (map_camera.rect);

        // Recomputed because the scroll size just changed. It is the zoom-out limit: the size at
        // which the map's larger ratio to the base fits. For example, a 22 by 6 map at size 4.43
        // gives max(22*4.43/11, 6*4.43/6) = 8.86.
        Vector2 whole_area;
        whole_area.x = (now_map_size.x * scroll_orthographic_size) / baseMapSize.x;
        whole_area.y = (now_map_size.y * scroll_orthographic_size) / baseMapSize.y;
        if (whole_area.x > whole_area.y)
        {
            whole_area_orthographic_size = whole_area.x;
        } else
        {
            whole_area_orthographic_size = whole_area.y;
        }
    }
    /// <summary>
    /// シーン内部でのカメラの初期化
    /// ユニット配置が行われた後に行う
    /// </summary>
    private void CameraSizeInit ()
    {

        // camera.rectを編集し、画面のサイズを編集する
        Rect wk;
        // With _scaleY and _adjustScaleY both 1, wk equals the current rect. A smaller _scaleY
        // would shorten the viewport, and _adjustScaleY sets how much of the freed height goes
        // below it.
        wk = new Rect ();
        wk.width = map_camera.rect.width;
        float _scaleY = 1f;

        wk.height = map_camera.rect.height * _scaleY;
        wk.x = map_camera.rect.x;
        float _adjustScaleY = 1f;
        wk.y = (map_camera.rect.height - wk.height) * _adjustScaleY + map_camera.rect.y;	// 中央揃えの場合 1.0f
        map_camera.rect = wk;
        scroll_camera_rect = new Rect (map_camera.rect);


        // カメラの表示エリア設定
        Rect scroll_area = new Rect (0, 0, baseMapSize.x, baseMapSize.y);

        scroll_area.center = map_camera.transform.localPosition;

        // target_in shifts the scrollable centre by half the amount the map exceeds the base,
        // which makes the start position the lowest-left allowed position on any axis where the
        // map is larger. z plays no part, since Rect.center takes only x and y.
        Vector3 target_in = Vector3.zero;
        if (now_map_size.x > baseMapSize.x)
        {
            target_in.x = ((now_map_size.x - baseMapSize.x) / 2f);
        }
        if (now_map_size.y > baseMapSize.y)
        {
            target_in.y = ((now_map_size.y - baseMapSize.y) / 2f);
        }

        target_in.z = 1;
        // On an axis where the map is smaller than the base, the base size is used instead, so
        // move_view_rect gets zero extent there and the camera cannot move on that axis.
        Vector2 target_area = now_map_size;

        if (now_map_size.x < baseMapSize.x)
        {
            target_area.x = baseMapSize.x;
        }
        if (now_map_size.y < baseMapSize.y)
        {
            target_area.y = baseMapSize.y;
        }
        scroll_view_rect = new Rect (0, 0, target_area.x, target_area.y);
        scroll_view_rect.center = map_camera.transform.localPosition + target_in;
        ViewRect = scroll_area;

        Vector2 whole_area;
        whole_area.x = (now_map_size.x * scroll_orthographic_size) / baseMapSize.x;
        whole_area.y = (now_map_size.y * scroll_orthographic_size) / baseMapSize.y;
        if (whole_area.x > whole_area.y)
        {
            whole_area_orthographic_size = whole_area.x;
        } else
        {
            whole_area_orthographic_size = whole_area.y;
        }

        //ここで表示される限界を再計算
        setMoveViewRect ();
        // The drag reference is reset to the camera position.
        last_pos = map_camera.transform.localPosition;

        // 現在のカメラMODEに変更
        camera_mode = CameraMode.scroll;
    }

    public void DebugRectObject (Rect show_rect, string name = "")
    {
    }
    #endregion Function Camera

    /// <summary>
    /// マウスかタッチのダウンの判別分け
    /// マウス・シミュレータでの不具合を治す
    /// </summary>
    /// <value>
    /// 	<c>true</c> if is start down; otherwise, <c>false</c>.
    ///     </value>
    private bool scroll_active = false;

    #region accessor カメラの位置設定
    public CameraMode Mode
    {
        set
        {
            camera_mode = value;
            // Normal mode only zooms out to whole_area_orthographic_size and leaves the rect as it
            // is. Scroll mode restores scroll_camera_rect but not the size, which callers set
            // through ScrollOrthographic.
            switch (camera_mode)
            {
                case CameraMode.normal:
                    map_camera.orthographicSize = whole_area_orthographic_size;
                    break;
                case CameraMode.scroll:
                    map_camera.rect = scroll_camera_rect;
                    break;
            }
        }
    }

    /// <summary>
    /// The area visible at the current zoom. Only its size is used by setMoveViewRect, and setting
    /// it does not refresh move_view_rect.
    /// </summary>
    public Rect ViewRect
    {
        get
        {
            return view_rect_sa;
        }
        set
        {
            view_rect_sa = value;
        }
    }

    public Rect ScrollViewRect
    {
        get
        {
            return scroll_view_rect;
        }
    }

    public Rect MoveViewRect
    {
        get
        {
            return move_view_rect;
        }
    }

    /// <summary>
    /// カメラを見ている角度の設定
    /// </summary>
    /// <value>The orthographic view size.</value>
    public float OrthographicViewSize
    {
        get
        {
            return map_camera.orthographicSize;
        }
        set
        {
            // Setting a size forces scroll mode first, then the clamps and range updates in
            // ScrollOrthographic follow.
            Mode = CameraMode.scroll;
            ScrollOrthographic = value;
        }
    }

    float pinchScroll = 0;

    private float ScrollOrthographic
    {
        get
        {
            return map_camera.orthographicSize;
        }
        set
        {
            pinchScroll = value;
            // The size is clamped to the range from 2.5 to whole_area_orthographic_size, and a
            // size equal to the current one does nothing.
            if (value < cameraMinScrollOrthographic)
            {
                value = cameraMinScrollOrthographic;
            }
            if (value > whole_area_orthographic_size)
            {
                //Map収縮限界になったら
                value = whole_area_orthographic_size;
                pinchScroll++;
            }
            if (map_camera.orthographicSize == value)
            {
                return;
            }

            Vector3 scales_scale = new Vector3 ();

            // ViewRect is the base area scaled by the ratio to the scroll size. For example, size
            // 8.86 against a scroll size of 4.43 gives a 22 by 12 view, centred on the current
            // position. The move range and the clamp are then rebuilt around it.
            scales_scale.x = baseMapSize.x * (value / scroll_orthographic_size);
            scales_scale.y = baseMapSize.y * (value / scroll_orthographic_size);
            scales_scale.z = 1;

            Rect wk = new Rect (0, 0, scales_scale.x, scales_scale.y);
            wk.center = transform.localPosition;
            ViewRect = wk;
            // カメラサイズを反映
            map_camera.orthographicSize = value;
            setMoveViewRect ();
            CameraMoveCtrl ();
        }
    }

    /// <summary>
    /// Subtracting the visible size from the scrollable size leaves the range of positions that
    /// keep the view inside. When the two sizes match on an axis, that extent is 0 and the camera
    /// is pinned there.
    /// </summary>
    public void setMoveViewRect ()
    {
        move_view_rect = new Rect (scroll_view_rect);
        move_view_rect.height -= view_rect_sa.height;
        move_view_rect.width -= view_rect_sa.width;
        move_view_rect.center = scroll_view_rect.center;
        DebugRectObject (move_view_rect, "moveV");
        Logger.battle.log ("稼動範囲");
        Logger.battle.log ("見えてる葉に" + view_rect_sa);
        Logger.battle.log (move_view_rect);
        Logger.battle.log (move_view_rect.center);
    }

    #endregion accessor

    #region Accessor ローカル座標の操作
    public float LocalPositionX
    {
        get
        {

            return transform.localPosition.x;
        }
        set
        {
            // Vector3 is a struct, so the position is copied, edited and assigned back.
            Vector3 ll = transform.localPosition;
            ll.x = value;
            transform.localPosition = ll;
        }
    }

    public float LocalPositionY
    {
        get
        {

            return transform.localPosition.y;
        }
        set
        {

            Vector3 ll = transform.localPosition;
            ll.y = value;
            transform.localPosition = ll;
        }
    }

    /// <summary>
    /// ローカル位置の設定 (Z距離は反映されない)
    /// </summary>
    /// <value>The local position vector.</value>
    public Vector2 LocalPositionVector2
    {
        get
        {
            // Converting to Vector2 drops z; the setter keeps the current z.
            return transform.localPosition;
        }
        set
        {
            Vector3 ll = transform.localPosition;
            ll.x = value.x;
            ll.y = value.y;
            transform.localPosition = ll;
        }
    }
    #endregion Accessor

    public bool isMapScroll {
        set {			
            // Enabling is deferred: lag starts a 0.1 s countdown that ModeScroll runs down before
            // map_scroll turns true. Disabling takes effect at once and cancels a pending
            // countdown.
            if (value) {
                lag = true;
                lag_timer = lag_deray;
            } else {
                lag = false;
                map_scroll = value;
            }

        }
    }

    ///<summary>
    ///カメラ固有のUpdate周期
    ///</summary>
    #region カメラ独自のアップデート

    /// <summary>
    /// カメラ基本機能のオンオフ切り替え
    /// </summary>
    bool focus = false;
    public bool Focus {
        get {
            return this.focus;
        }
        set {
            focus = value;

            // When focus turns on during a press, the drag reference is taken at that moment, so
            // TouchPlay carries on with a move rather than waiting for a new press.
            if (focus) {
                Calrivio.peripheral.Touch touchScript = Calrivio.peripheral.Touch.Instance;
                if (touchScript.isPressed ()) {
                    Vector2 wpos = map_camera.ScreenToWorldPoint (touchScript.getPosition ());
                    Vector3 aass = touchScript.getPosition ();
                    aass = map_camera.ScreenToWorldPoint (aass);
                    last_pos = aass;
                    scroll_active = true;
                  
                }
            }
        }
    }

    /// <summary>
    /// Legs of the sweep, run in declaration order from up to end.
    /// </summary>
    public enum Surroundings
    {
        _none_,
        up,
        right,
        down,
        left,
        end
    }

    public bool isSurroundingsEnd {
        get
        { 
            return _surroundings == Surroundings.end;
        }
    }

    private Surroundings _surroundings;

    public void SurroundingsStart ()
    {
        // 対角線の一辺の長さを1秒で
        float moveY = (move_view_rect.yMax - move_view_rect.yMin);
        float moveX = (move_view_rect.xMax - move_view_rect.xMin);

        // The speed is the move range's perimeter, 2*(w+h), divided by 3, per second; an 11 by 0
        // range gives 22/3 = 7.33. The sweep begins with the upward leg.
        surroundings_speed = (moveY + moveX) * 2.0f / 3;
        _surroundings = Surroundings.up;
    }

    public void SurroundingsUpdate ()
    {
        // Each leg moves until it reaches its move_view_rect edge, snaps to it and hands over to
        // the next leg; end stops all movement. Nothing moves until SurroundingsStart leaves
        // _none_.
        switch (_surroundings)
        {
            case Surroundings._none_:
                break;
            case Surroundings.up:
                LocalPositionY += (surroundings_speed) * Time.deltaTime;

                if (move_view_rect.yMax <= transform.localPosition.y)
                {
                    LocalPositionY = move_view_rect.yMax;
                    _surroundings = Surroundings.right;
                }

                break;
            case Surroundings.right:
                LocalPositionX += (surroundings_speed) * Time.deltaTime;
                if (move_view_rect.xMax <= transform.localPosition.x)
                {
                    LocalPositionX = move_view_rect.xMax;
                    _surroundings = Surroundings.down;
                }
                break;
            case Surroundings.down:
                LocalPositionY -= (surroundings_speed) * Time.deltaTime;
                if (move_view_rect.yMin >= transform.localPosition.y)
                {
                    LocalPositionY = move_view_rect.yMin;
                    _surroundings = Surroundings.left;
                }
                break;
            case Surroundings.left:
                LocalPositionX -= (surroundings_speed) * Time.deltaTime;
                if (move_view_rect.xMin >= transform.localPosition.x)
                {
                    LocalPositionX = move_view_rect.xMin;
                    _surroundings = Surroundings.end;
                }
                break;
            case Surroundings.end:
                break;
        }
        // The clamp after each step also keeps the coordinate that is not moving inside the range.
        CameraMoveCtrl ();

    }

    /// <summary>
    ///     /// カメラスクロール周りの処理
    ///     </summary>
    public void ScrollUpdate ()
    {
        // 基本
        if (!focus)
        {
            return;
        }

        // Normal mode has no handler body, so dragging works only in scroll mode.
        switch (camera_mode)
        {
            case CameraMode.normal:
                ModeNoraml ();
                break;
            case CameraMode.scroll:
                ModeScroll ();
                break;
        }
    }

    /// <summary>
    /// 通常時の（マップ全体が見えている状態）スクロール処理
    /// </summary>
    public void ModeNoraml ()
    {

    }
    /// <summary>
    /// スクロール状態での処理
    /// </summary>
    public void ModeScroll ()
    {
        // While scrolling is off and a lag is pending, the timer counts down; scrolling is
        // restored on the first call after it reaches 0.
        if (map_scroll) {
            // プレイヤー操作権ありスクロール処理(調整は不要)
            TouchPlay ();
        } else if (lag) {
            // スクロール権限廃止後のカメラ移動をごまかす
            if (lag_timer > 0.0f) {
                lag_timer -= Time.deltaTime;
            } else {
                map_scroll = true; 	//スクロール権限回復
                lag = false;
            }
        }

        // Clamped on every call, so any other change of position is pulled back into range.
        CameraMoveCtrl ();
    }

    /// <summary>
    /// スクロール操作に応じたカメラの移動制限
    /// </summary>
    private void CameraMoveCtrl ()
    {
        // Normal mode, the whole-map zoom, has no clamp.
        if (camera_mode == CameraMode.normal){
            return;
        }
        
        // Min edges are checked before max edges; on a zero-extent axis both give the same value.
        if (move_view_rect.xMin >= transform.localPosition.x)
        {
            LocalPositionX = move_view_rect.xMin;
        }

        if (move_view_rect.yMin >= transform.localPosition.y)
        {
            LocalPositionY = move_view_rect.yMin;
        }

        if (move_view_rect.yMax <= transform.localPosition.y)
        {
            LocalPositionY = move_view_rect.yMax;
        }

        if (move_view_rect.xMax <= transform.localPosition.x)
        {
            LocalPositionX = move_view_rect.xMax;
        }
    }

    /// <summary>
    /// 通常時のスクロール操作
    /// </summary>
    public void TouchPlay ()
    {

        // 画面ドラッグした時にだけ反応する
        if (Input.touchCount >= 2)
        {
            // A second finger cancels the drag, so a pinch does not also pan the camera.
            if (scroll_active)
            {
                scroll_active = false;
            }

        } else
        {

            Calrivio.peripheral.Touch touchScript = Calrivio.peripheral.Touch.Instance;
            if (scroll_active)
            {
                // Release is checked before movement, so a move reported in the same frame is
                // still applied.
                if (touchScript.isReleased ())
                {
                    scroll_active = false;
                }

                if (touchScript.isMoved ())
                {
                    Vector3 aass = touchScript.getPosition ();
                    // The delta is the old world point minus the one now under the finger, so the
                    // content follows the finger: if the finger's world point moves 1 unit right,
                    // the camera moves 1 unit left.
                    Vector3 distance = last_pos - map_camera.ScreenToWorldPoint (aass);

                    // 移動させてやる
                    LocalPositionX += distance.x;
                    LocalPositionY += distance.y;
                    // カメラ限界調整
                    CameraMoveCtrl ();

                    // Recomputed after the camera moved, because the same screen point now maps to
                    // a new world point. Keeping the pre-move value would make a still finger move
                    // the camera back on the next frame.
                    last_pos = map_camera.ScreenToWorldPoint (aass);
                }
            } else
            {

                if (touchScript.isPressed ())
                {
                    Vector2 wpos = map_camera.ScreenToWorldPoint (touchScript.getPosition ());
                    Vector3 aass = touchScript.getPosition ();
                    aass = map_camera.ScreenToWorldPoint (aass);
                    last_pos = aass;
                    scroll_active = true;
                }
            }
        }

    }

    /// <summary>
    /// ピンチ用のタッチ関数
    /// </summary>
    /// <returns></returns>
    private bool PinchChangeTime ()
    {
        // Returns true once more than 0.5 s has built up, and resets the timer. Dividing deltaTime
        // by timeScale counts real seconds: at timeScale 0.5 a 0.01 frame adds 0.02. While
        // timeScale is 0 the timer stands still.
        if (pinch_timer > pinch_deray)
        {
            pinch_timer = 0f;
            return true;
        } else
        {
            if (Time.timeScale != 0)
            {
                pinch_timer += Time.deltaTime / Time.timeScale;
            }
            return false;
        }
    }

    /// <summary>
    /// ピンチ操作の処理
    /// </summary>
    public void PinchPlay ()
    {

        if (Input.touchCount > 1)
        {
            Calrivio.peripheral.Touch touchScript = Calrivio.peripheral.Touch.Instance;
            if (pinch_active)
            {
                if (Input.touchCount <= 1)
                {
                    pinch_active = false;
                    isMapScroll = true;
                    return;
                }
                // The distance is compared only when both fingers moved in the frame.
                if (touchScript.isMoved (0) && touchScript.isMoved (1))
                {
                    Vector3 t0 = touchScript.getPosition (0);
                    t0 = all_map_camera.ScreenToWorldPoint (t0);
                    Vector3 t1 = touchScript.getPosition (1);
                    t1 = all_map_camera.ScreenToWorldPoint (t1);

                    //入力された2点の距離を求める。
                    float dist = Vector2.Distance (t0, t1);
                    // The first measured frame only records the distance.
                    if (backDist == 0)
                    {
                        backDist = dist;
                    }

                    // ピンチ中にScroll回数
                    float addScroll = 0f;
                    // 二本指がどれだけ動いたらスクロールするか判定する
                    addScroll = (backDist - dist) / 2f;
                    if (addScroll != 0) {
                        backDist = dist;
                        OrthographicViewSize += addScroll;
                        CameraMoveCtrl ();
                    }

                }


            } else
            {
                if (Input.touchCount >= 2)
                {
                    // タッチ遅延
                    if (!PinchChangeTime ())
                    {
                        return;
                    }

                    // ピンチ状態に変更
                    switch (camera_mode)
                    {
                        // 全体を拡大
                        case CameraMode.normal:

                            // 縮小
                            Mode = CameraMode.scroll;
                            ScrollOrthographic = scroll_orthographic_size;

                            break;
                        case CameraMode.scroll:
                            break;
                    }



                    Vector2 t0 = touchScript.getPosition (0);
                    t0 = all_map_camera.ScreenToWorldPoint (t0);
                    Vector2 t1 = touchScript.getPosition (1);
                    t1 = all_map_camera.ScreenToWorldPoint (t1);

                    // Scrolling is turned off for the pinch; backDist 0 makes the first moved
                    // frame a baseline.
                    backDist = 0;
                    isMapScroll = false;
                    pinch_active = true;
                }
                //ピンチ中は移動を止める
                else if (pinch_timer != 0)
                {
                    pinch_timer = 0;
                    isMapScroll = true;
                    pinch_active = false;
                }
            }
        } else if (pinch_active)
        {
            pinch_active = false;
            isMapScroll = true;
        }

    }
    #endregion

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start ()
    {

    }

	/// <summary>
	/// Update this instance.
	/// </summary>
    void Update ()
    {
       
    }

    /// <summary>
    /// A System.Random subclass whose Next overloads draw from four integer state words updated by
    /// xorshift steps.
    /// </summary>
    private class Xorshift128 : System.Random
    {
        private int w, x, y, z;

        /// <summary>
        /// The default seed is the Ticks of ui_root.instance.GetNowTime(), cast to int.
        /// </summary>
        public Xorshift128() : this((int)(ui_root.instance.GetNowTime().Ticks))
        {

        }

        /// <summary>
        /// 初期シードを指定します。
        /// </summary>
        /// <param name="seed"></param>
        public Xorshift128(int seed)
        {
            this.w = seed;
            this.x = seed << 16 + seed >> 16;
            this.y = w + x;
            this.z = x ^ y;
        }

        /// <summary>
        /// ランダム値を整数値で返します。
        /// </summary>
        /// <returns></returns>
        public override int Next()
        {
            int t;

            // xorshift128 step: the oldest word x is mixed into t, the words shift down one place,
            // and the new w combines the old w with t.
            t = this.x ^ (this.x << 11);
            this.x = this.y;
            this.y = this.z;
            this.z = this.w;

            return this.w = this.w ^ (this.w >> 19) ^ (t ^ (t >> 8));
        }

        /// <summary>
        /// ランダム値を整数値で範囲指定して返します。
        /// </summary>
        /// <param name="minValue">最小値</param>
        /// <param name="maxValue">最大値</param>
        /// <returns></returns>
        public override int Next(int minValue, int maxValue)
        {
            // Halves the raw value, reduces it modulo the range width and offsets it by minValue.
            return (this.Next() >> 1) % (maxValue - minValue) + minValue;
        }
        public override int Next(int maxValue)
        {
            return Next(0, maxValue);
        }
    }

    

}
