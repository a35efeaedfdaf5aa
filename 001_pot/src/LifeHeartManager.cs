/*
 * Passes life to life_heart capped at 99, and does nothing when no life_heart is set.
 */
using UnityEngine;

public class LifeHeartManager : MonoBehaviour {
	[SerializeField] private LifeHeart life_heart ; 

	public void SetLife( int life )
	{
		if( life_heart != null ){
			if( life > 99 ){
				life_heart.SetLife( 99 );
			}else{
				life_heart.SetLife( life );
			}
		}
	}
}
