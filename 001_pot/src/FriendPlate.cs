/*
 * Plate variant of the friend selector that adds the yes and no small buttons. Its static
 * factories instantiate the prefab at the origin, fetch the FriendPlate component and pass the
 * data to one of the base class's init methods. Ranking plates take either a friend status or
 * ranking info, and helper plates take a friend status.
 */
using System.Collections.Generic;
using UnityEngine;
using pot;

public class FriendPlate : FriendSelectBox
{
	public enum ButtonKind
	{
		_none,		
		yes,		//	いいねボタン
		no,			//	ブロックボタン
	}

	[SerializeField]
	private List<Control> smallButton = new List<Control>();
	

	public Control YesButton
	{
		get
		{
			// Button at slot 0, or null when the list is empty. Writes are ignored in that case.
			if( smallButton.Count < 1 )
			{
				return null;
			}
			return smallButton[ 0 ];
		}

		set
		{
			if( smallButton.Count < 1 )
			{
				return;
			}
			smallButton[ 0 ] = value;
		}
	}

	public Control NoButton
	{
		get
		{
			// Button at slot 1, or null when the list has fewer than two entries.
			if( smallButton.Count < 2 )
			{
				return null;
			}
			return smallButton[ 1 ];
		}

		set
		{
			if( smallButton.Count < 2 )
			{
				return;
			}
			smallButton[ 1 ] = value;
		}
	}

	public static FriendPlate showRankingPlate( GameObject prefab, UsrFriendStatus friend_data )
	{
		GameObject plate_object = Instantiate( prefab, Vector3.zero, Quaternion.identity ) as GameObject;
		FriendPlate friend_plate = plate_object.GetComponent<FriendPlate>();
		// The prefab must carry a FriendPlate component, or this call throws.
		friend_plate.InitRankingPlate( friend_data );
		return friend_plate;
	}

	public static FriendPlate showRankingPlate( GameObject prefab, UsrRankingInfo friend_data )
	{
		GameObject plate_object = Instantiate( prefab, Vector3.zero, Quaternion.identity ) as GameObject;
		FriendPlate friend_plate = plate_object.GetComponent<FriendPlate>();
		friend_plate.InitRankingPlate( friend_data );
		return friend_plate;
	}

	public static FriendPlate showHelper( GameObject prefab, UsrFriendStatus friend_data )
	{
		GameObject plate_object = Instantiate( prefab, Vector3.zero, Quaternion.identity ) as GameObject;
		FriendPlate friend_plate = plate_object.GetComponent<FriendPlate>();
		friend_plate.HelperInit( friend_data );
		return friend_plate;
	}
}
