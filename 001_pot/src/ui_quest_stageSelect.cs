/*
 * Builds a vertically scrolling stage selector. init places one icon per reachable stage in a
 * zigzag under the origin transform, joins them with dot trails, wires touch callbacks and
 * computes the scroll range. Drags move origin directly and store the last delta as velocity,
 * which onUpdate decays while nothing is pressed and clamps between scrollMax and scrollMin.
 * Tapping an open icon, or calling selectByStageID, records its index, marks it cleared and starts
 * the close fade, which fades every stage background except the selected one. The scroll offset
 * lives in a static field so a later instance restores it in onStart, and init must run before
 * scrolling or selecting because those read the lists it fills.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ステージ選択画面
/// ステージを左右にジグザグに配置したものから選択
/// </summary>
public class ui_quest_stageSelect : Control
{
    /// <summary>
    /// ステージ背景のフェードフェイズ
    /// </summary>
    public enum StageBackFadePhase
    {
        init,   //初期状態
        show,   //背景表示
        close,  //背景を閉じる
        end,    //終了状態
    }
    /// <summary>
    /// Surrounding area that gets the same press, move and release handlers as the icons, so
    /// dragging outside the icons also scrolls.
    /// </summary>
    [SerializeField]
    Control bg;

    /// <summary>
    /// One background sprite per stage, indexed by stage number minus one; stages beyond the list
    /// count have no background.
    /// </summary>
    [SerializeField]
    List<SpriteRenderer> stage_back = new List<SpriteRenderer>();

    [SerializeField]
    GameObject stageIconPrefab;

    [SerializeField]
    GameObject dotIconPrefab;

    /// <summary>
    /// The x values of these two transforms alternate for odd and even stages, and their y
    /// difference is the spacing between consecutive stages.
    /// </summary>
    [SerializeField]
    Transform stage_1;

    [SerializeField]
    Transform stage_2;

    /// <summary>
    /// Parent of every icon and dot; scrolling moves only this transform.
    /// </summary>
    [SerializeField]
    Transform origin;

    /// <summary>
    /// Last drag delta; after release it is applied and shrunk every frame.
    /// </summary>
    float velocity;

    bool focused = false;
    /// <summary>
    /// scrollMin stays 0 and is the upper limit of origin's local y; scrollMax is set in init and
    /// is zero or negative.
    /// </summary>
    float scrollMin = 0;
    float scrollMax = 0;

    /// <summary>
    /// The list is indexed by stage id minus one; the dictionary holds the same icons keyed by
    /// stage id.
    /// </summary>
    List<stageIcon> stage_icon = new List<stageIcon>();
    Dictionary<int, stageIcon> stageIcons = new Dictionary<int, stageIcon>();

    StageBackFadePhase _sbfPhase;   //ステージ背景のフェードフェイズ
    /// <summary>
    /// At 2 per second a full fade lasts half a second.
    /// </summary>
    float alpha_speed = 2;  //ステージ背景のアルファスピード
    float alpha;    //ステージ背景のアルファ

    /// <summary>
    /// Index into stage_icon and stage_back of the chosen stage; the background helpers skip this
    /// index so its background stays as it is.
    /// </summary>
    int selectIconId = new int();
	//--------------------------
	// Static
	//--------------------------
	static Vector3 _origin_save = Vector3.zero;
	//--------------------------
	// Start this instance
	//--------------------------
	public override void onStart()
	{
		// Restores the offset saved by the last scroll or update, keeping the previous position
		// when the screen is shown again.
		origin.transform.localPosition = _origin_save;
	}

    /// <summary>
    /// 指定されたステージ番号のアイコンが表示されるところまでスクロールさせる
    /// </summary>
    public void scrollByStageID( int stage_id )
    {
        // The dictionary indexer throws KeyNotFoundException for a stage id that init did not
        // create.
        stageIcon target_stage = stageIcons[stage_id];

        // Example: an icon 100 above stage_1 gives y = 85, so origin moves to local y -85.
        float y = target_stage.transform.localPosition.y - stage_1.localPosition.y - 15;//指定ステージ番号のアイコン座標が3段目の場所へ移動するよう設定値を調整
        y = Mathf.Clamp(y, 0, 304.8f);
        origin.localPosition = new Vector3(0f, -y, 0f);

        _origin_save = origin.localPosition;
    }

    /// <summary>
    /// 選択状態にする
    /// scrollByStageIDと同様、選択するステージ番号を引数にて受け取る
    /// </summary>
    public void selectByStageID( int stage_id )
    {
        // 先にスクロールさせる
        scrollByStageID( stage_id );

        //選択されたステージのIDを取得しておく
        selectIconId = stageIcons[ stage_id ].Id - 1;

        //ステージの背景のフェードフェイズをクローズに
        SbfPhase = StageBackFadePhase.close;

        Debug.Log("選択されたアイコン:" + selectIconId);

        //最後にステージアイコンをクリア状態にしておく
        SelectIcon = stageIcon.eState.clear;
    }

	//--------------------------
	// 初期化
	//--------------------------
	public void init()
	{
        List<Vector3> pos_save = new List<Vector3>();
        Vector3 pos = stage_1.localPosition;
        float y_span = stage_2.localPosition.y - stage_1.localPosition.y;
        Bounds b = new Bounds();

        foreach (SpriteRenderer sr in stage_back)
        {
            sr.gameObject.SetActive(false);
        }

        // Stops after the stage one past the current advance, so advance 3 creates icons 1 to 4,
        // never more than 20.
        for (int i = 1; i <= 20; i++)
        {
            if (pot.UsrData.Status.QuestAdvance.GetAdvanceStageNumber(1) + 1 < i)
            {
                break;
            }

            // Odd stages take stage_1's x and even stages stage_2's x, giving the zigzag.
            if ((i & 1) != 0)
            {
                pos.x = stage_1.localPosition.x;
            }
            else
            {
                pos.x = stage_2.localPosition.x;
            }

            GameObject go = Instantiate(stageIconPrefab, pos, Quaternion.identity) as GameObject;
            stage_icon.Add(go.GetComponent<stageIcon>());
            go.GetComponent<Transform>().parent = origin;
            go.GetComponent<Transform>().localPosition = pos;
            pos_save.Add(pos);
            go.GetComponent<stageIcon>().stageId = i;

            // Only open stages get the tap callback; locked ones still get drag callbacks further
            // down, so the list scrolls from them too.
            if (pot.UsrData.isStageOpen(i))
            {
                go.GetComponent<stageIcon>().state = stageIcon.eState.open;
                go.GetComponent<Control>().controlOnTaped = onTaped;
                if (i - 1 < stage_back.Count)
                {
                    stage_back[i - 1].gameObject.SetActive(true);
                }
            }
            else
            {
                go.GetComponent<stageIcon>().state = stageIcon.eState.locked;
                if (i - 1 < stage_back.Count)
                {
                    stage_back[i - 1].gameObject.SetActive(false);
                }
            }

            go.GetComponent<Control>().controlOnPressed = onPressed;
            go.GetComponent<Control>().controlOnReleased = onReleased;
            go.GetComponent<Control>().controlOnMoved = onMoved;

            stageIcons.Add(i, go.GetComponent<stageIcon>());
            // b grows to cover each icon's sprite, and its height sets the scroll range.
            Bounds part = go.GetComponent<Control>().gameObject.GetComponent<SpriteRenderer>().bounds;
            b.Encapsulate(part);

            pos.y += y_span;
        }

        // The icon at index advance minus one gets NewShow, unless the final stage and map are
        // reached or the list has no icon at that index.
        if (pot.UsrData.Status.QuestAdvance.GetAdvanceStageNumber(1) == pot.MstData.LibraryQuestStage.FinalStageID && pot.UsrData.Status.QuestAdvance.GetAdvanceMapNumber(1) == pot.MstData.LibraryQuestStage.FinalMapID)
        {
            //最大ステージ以上なら最後のステージアイコンへはにゃんを付けない
        }
        else if (stage_icon.Count <= pot.UsrData.Status.QuestAdvance.GetAdvanceStageNumber(1) - 1)
        {
        }
        else
        {
            //最大ステージに達してない場合、進行中のステージのアイコンににゃんを付ける
            stage_icon[pot.UsrData.Status.QuestAdvance.GetAdvanceStageNumber(1) - 1].NewShow = true;
        }

        // Example: a bounds height of 300 gives scrollMax = -(300 - 40) = -260; a height under 40
        // gives a positive value, which is reset to scrollMin so the list cannot scroll.
        scrollMax = scrollMin + b.size.y - 40; // 一番上の部分も表示するので必要な範囲が増えるため
		scrollMax *= -1;
		if (scrollMax > scrollMin)
		{
			scrollMax = scrollMin;
		}

		// A temporary empty object is cloned as the "dot" container under origin, and the original
		// is destroyed once the dots are placed.
		GameObject dot = new GameObject();
		Vector3 cur_pos = Vector3.zero;
		Vector3 range = Vector3.zero;
		int range_num = 6;
        float y_adjust = -5; // ドットの間隔を狭めます
		GameObject go_dot = Instantiate(dot, Vector3.zero, Quaternion.identity) as GameObject;
		go_dot.transform.name = "dot";
		go_dot.transform.parent = origin;
		go_dot.transform.localPosition = Vector3.zero;

		for (int i = 0; i < pos_save.Count - 1; i++)
		{
			// Dots join icon i to icon i+1 only while i+1 is at most advance minus one.
			if (pot.UsrData.Status.QuestAdvance.GetAdvanceStageNumber(1) - 1 < i + 1)
			{
				break;
			}
			cur_pos = pos_save[i];
			// The target is lowered by 5 and the gap split into 7 steps; the first of six steps is
			// skipped, so each gap gets five dots at 2/7 to 6/7 of the way.
			Vector3 next_pos = new Vector3(pos_save[i + 1].x, pos_save[i + 1].y + y_adjust, pos_save[i + 1].z);
			range = pos_save[i] - next_pos;
			range /= (range_num + 1);
			for (int j = 0; j < range_num; j++)
			{
				cur_pos -= range;

				Vector3 dot_pos = cur_pos;
				if (j == 0)
				{
					continue;
				}
				GameObject go_dot_s = Instantiate(dotIconPrefab, dot_pos, Quaternion.identity) as GameObject;
				go_dot_s.GetComponent<Transform>().parent = go_dot.transform;
				// The container sits at local zero, so dots share the icons' coordinate space.
				go_dot_s.GetComponent<Transform>().localPosition = dot_pos;
			}
		}

		Destroy(dot);

        //外周の黒い部分にもイベント通知を送ってドラッグ用に使う
        bg.controlOnPressed = onPressed;
        bg.controlOnReleased = onReleased;
        bg.controlOnMoved = onMoved;

        // Runs the base start only after all icons and callbacks are set up.
        base.onStart();
	}

    //--------------------------
    // Update this instance
    //--------------------------
    public override void onUpdate()
    {
        StageBackAlphaMain();   //ステージ背景を透明度を調整しながら徐々に表示させる

        if (focused == false)
        {
            // Without a touch the velocity shrinks by 1.25 each frame, e.g. 10, 8, 6.4, giving a
            // glide after release.
            velocity /= 1.25f;
            origin.transform.position += new Vector3( 0f, velocity, 0f );
            if( origin.transform.localPosition.y >= scrollMin )
            {
                origin.transform.localPosition = new Vector3( 0f, scrollMin, 0f );
                velocity = 0f;
            }
            if( origin.transform.localPosition.y <= scrollMax )
            {
                origin.transform.localPosition = new Vector3( 0f, scrollMax, 0f );
                velocity = 0f;
            }
        }
        // Saved every frame so onStart of a later instance restores it.
        _origin_save = origin.transform.localPosition;

        base.onUpdate();
    }

	//--------------------------
	// 押した
	//--------------------------
	public override void onPressed( Control sender, Vector2 pos, Vector2 dif )
	{
		// Pauses the glide while a finger is down.
		focused = true;
	}

	//--------------------------
	// 離した
	//--------------------------
	public override void onReleased( Control sender, Vector2 pos, Vector2 dif )
	{
		focused = false;
	}

	//--------------------------
	// 動かした
	//--------------------------
	public override void onMoved( Control sender, Vector2 pos, Vector2 dif )
	{
		// Moves by the drag delta in world space, then clamps local y; velocity is zeroed at
		// either limit so nothing glides past the edge.
		origin.transform.position += new Vector3( 0f, dif.y, 0f );
		velocity = dif.y;
		if( origin.transform.localPosition.y >= scrollMin )
		{
			origin.transform.localPosition = new Vector3( 0f, scrollMin, 0f );
			velocity = 0f;
		}
		if( origin.transform.localPosition.y <= scrollMax )
		{
			origin.transform.localPosition = new Vector3( 0f, scrollMax, 0f );
			velocity = 0f;
		}
	}

	//--------------------------
	// タップした
	//--------------------------
    public override void onTaped(Control sender, Vector2 pos, Vector2 dif)
    {
        // Forwards the tap to this control's own listener with itself as sender, then raises
        // onTapedEvent with the tapped icon as sender.
        if (controlOnTaped != null)
        {
            controlOnTaped(this, pos, dif);
        }
        if (onTapedEvent != null)
        {
            onTapedEvent(sender, sender.Id, 2);
        }

        //選択されたステージのIDを取得しておく
        selectIconId = sender.Id - 1;

        //ステージの背景のフェードフェイズをクローズに
        SbfPhase = StageBackFadePhase.close;

        //最後にステージアイコンをクリア状態にしておく
        SelectIcon = stageIcon.eState.clear;
    }

    //ステージアイコンの状態を設定する
    public stageIcon.eState SelectIcon
    {
        set
        {
            //最初のクリック時には何もしない
            if( selectIconId < 0 ){ return;}
            // Write-only; changes the state of the icon at selectIconId.
            stage_icon[selectIconId].state = value;
        }
    }

    //ステージ背景スプライトを表示する・しない
    public bool StageBackShow
    {
        set
        {
            // Enables or disables every background except the selected index; i tracks the list
            // position.
            int i = 0;
            foreach (SpriteRenderer sr in stage_back)
            {
                if (i == selectIconId) { i++; continue; }

                sr.enabled = value;
                i++;
            }
        }
    }

    //ステージ背景のフェードフェイズ
    public StageBackFadePhase SbfPhase
    {
        set
        {
            // Setting show or close resets alpha to its start, so setting the same phase again
            // restarts the fade.
            _sbfPhase = value;

            switch( _sbfPhase )
            {
            case StageBackFadePhase.init:
                break;

            case StageBackFadePhase.show:
                //表示開始
                alpha = 0f;
                break;

            case StageBackFadePhase.close:
                //閉じる
                alpha = 1f;
                break;

            case StageBackFadePhase.end:
                break;

            }
        }
        get
        {
            return _sbfPhase;
        }
    }

    //ステージ背景を透明度を調整しながら徐々に表示させる
    public void StageBackAlphaMain()
    {
        switch( _sbfPhase )
        {
        case StageBackFadePhase.init:
            break;

        case StageBackFadePhase.show:
            // Adds deltaTime times 2 each frame; at 60 frames per second that is about 0.033,
            // reaching 1 after about 30 frames, then the phase becomes end.
            StageBackAlphaChange(alpha += Time.deltaTime * alpha_speed);    //ステージ背景を透明度を調整しながら徐々に表示する

            //表示が完了したら次の処理フェイズに行く
            if (alpha >= 1f)
            {
                SbfPhase = StageBackFadePhase.end;
            }
            break;

        case StageBackFadePhase.close:
            // Mirrors show, lowering alpha from 1 to 0.
            StageBackAlphaChange(alpha -= Time.deltaTime * alpha_speed);    //ステージ背景を透明度を調整しながら徐々に消す

            //クローズ完了
            if (alpha <= 0f)
            {
                SbfPhase = StageBackFadePhase.end;
            }
            break;

        case StageBackFadePhase.end:
            break;
        }
    }

    //ステージ背景のアルファを変更する
    public void StageBackAlphaChange(float a)
    {
        int i = 0;
        foreach (SpriteRenderer sr in stage_back)
        {
            if (i == selectIconId) { i++; continue; }
            // Keeps the colour channels and replaces only alpha.
            sr.color = new Color(sr.color.r, sr.color.g, sr.color.b, a);
            i++;
        }
    }
}
