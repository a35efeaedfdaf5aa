/*
 * Destroys its own object once the inherited isEnd flag is set.
 */
using UnityEngine;

/// <summary>
/// ネットワークアクセスダイアログ(ぐるぐる)
/// </summary>
public class NetworkDialog : CommonDialog
{
	void Update()	
	{
		if( isEnd == true )	
		{
			Destroy( this.gameObject );
		}
	}
}
