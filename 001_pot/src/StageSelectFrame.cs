/*
 * Builds one stage-group panel: show instantiates the prefab and runs Init, which sets the title
 * and background sprites from the group's StageID and lays out one MapCaption per map entry in a
 * horizontal row under map_select_origin. Whether each caption is active depends on the connection
 * kind looked up for the group's sheet. With none, every caption is active; with straight_load,
 * only maps up to open_adv_map are; with plural_select, the user's clear record decides, but the
 * first entry is always active.
 */
using UnityEngine;
using System.Collections.Generic;


public class StageSelectFrame : MonoBehaviour
{
	[SerializeField] GameObject mapCaptionPrefab;
	[SerializeField] GameObject dotIconPrefab;
	[SerializeField] GameObject captionPos1;
	[SerializeField] GameObject captionPos2;

	[SerializeField] SpriteRenderer stage_name;
	[SerializeField] SpriteRenderer back_sprite;
	[SerializeField] TextButton button;
	[SerializeField] Transform map_select_origin;

	public TextButton Button{
		get{
			return button;
		}
	}

	public pot.StageGroupData StageData{
		get{
			return stage_data;
		}
	}
	public static StageSelectFrame  show( GameObject prefab ,pot.StageGroupData msd,int open_adv_map )
	{
		var obj = Instantiate( prefab, Vector3.zero, Quaternion.identity ) as GameObject;
		StageSelectFrame px = obj.GetComponent<StageSelectFrame>();
		
		px.Init( msd,open_adv_map );

		return px;
	}
	pot.StageGroupData stage_data = null;

	public virtual void Init( 
		pot.StageGroupData msd
		,int open_adv_map
		)
	{
		stage_data = msd;
		
		// Captions sit 15 units apart, starting at x = -15. Three maps land at -15, 0 and 15, all
		// offset slightly along -z.
		float  le = 15.0f;
		Vector3 offset = new Vector3 (-le,0 , -0.01f);

		int select_indent = 0;

		stage_name.sprite = findTitle(stage_data.StageID);
		back_sprite.sprite = findBack (stage_data.StageID);
		
		var kAind = pot.StageConnectionKind.none;

		pot.MstStageInstituteData stage_ins = pot.MstData.LibraryStageInstituteData.Get( stage_data.HeaderData.SheetId );
		if( stage_ins != null ){
			kAind = stage_ins.ConnectionKind;
		}
		
		List<GameObject> caption_list = new List<GameObject>();

		foreach( var x in msd.Data)
		{
			bool act = true;
			switch(kAind){
			case pot.StageConnectionKind.none:
				break;
			case pot.StageConnectionKind.straight_load:
				if( x.MapId > open_adv_map ){
					act = false;
				}
				break;
			case pot.StageConnectionKind.plural_select:
				// Without a clear record, act keeps its default of true.
				if(  pot.UsrData.StageClear != null ){
					act = pot.UsrData.StageClear.isOpened(x.ReferenceMapID);
				}

				if( select_indent == 0 ){
					act = true;
				}
				break;
			}
			var map = MapCaption.show( mapCaptionPrefab
			                          ,x
			                          ,MapCaption.eShowMode.stage
			                          ,true
			                          ,act
			                          );

			map.transform.parent = map_select_origin;
			map.transform.localPosition = offset;

			offset.x += le;
			caption_list.Add( map.gameObject );
			select_indent++;
		}
	}

	void Start()
	{
	}

	static public Sprite findTitle(int id){
		// The id is padded to three digits, so 12 becomes qstage_012. The result is null while the
		// quest bundle is not loaded.
		string name = string.Format("qstage_{0}",id.ToString("000"));

		AssetBundle bundle = RuntimeData.GetBundle("quest");
		if(bundle != null){
			return bundle.Load(name,typeof(Sprite)) as Sprite;
		}
		return null;
	}
	static public Sprite findBack(int id){
		AssetBundle bundle = RuntimeData.GetBundle("mapSelect");
		if(bundle == null ){
			return null;
		}
		// The id is padded to two digits, so 7 gives stageselect_bg07. When that sprite is
		// missing, stageselect_bg01 is loaded instead.
		string name = string.Format("stageselect_bg{0}",id.ToString("00"));

		var obj = bundle.Load(name,typeof(Sprite));
		if( obj == null ){
			name = string.Format("stageselect_bg{0}",1.ToString("00"));
		}
		return bundle.Load(name,typeof(Sprite)) as Sprite;
	}
}
