/*
 * Exposes the sound-effect and background-music players and restores music volume after a voice
 * timer runs out.
 */
using UnityEngine;

//音声管理
public class ControlSound : MonoBehaviour {
  [SerializeField] private SEoneShot se_one_shot = null;		// SE管理スクリプト
  [SerializeField] private BGM_Sound bgm_sound = null;		// BGM管理スクリプト
  
  public delegate float CVPlayEvent( string str );
  
  //CVからのSE再生を行った場合、一定時間BGMを停止して、CV再生後、再生する
  private float cv_active_timer = 0;

  
  void Start (){
  }
  void Update (){  
  }
  
  public SEoneShot SE_Sounds {
		get{
			return se_one_shot;
		} 
	}

	public BGM_Sound BGM_Sounds { 
		get{
			return bgm_sound;
		} 
	}

  public void BgmVolCheck(){
  	// Counts cv_active_timer down by frame time while it is positive; when it crosses zero it is
  	// pinned at 0 and BGM volume goes back to 1.
  	if( cv_active_timer <= 0 )
  		return;
  	
  	cv_active_timer -= Time.deltaTime;
  	
  	if( cv_active_timer <= 0 ){
  		cv_active_timer = 0;
  		BGM_Sounds.BGM_Volume( 1.0f );
  	}
  }
}
