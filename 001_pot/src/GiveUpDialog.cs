/*
 * Give-up dialog that fills its four text labels from library text keys. It counts the reward
 * containers by tier and writes one count per tier box.
 */
using System.Collections.Generic;
using UnityEngine;

public class GiveUpDialog : CommonDialog
{

	[SerializeField]
	public TextMesh GiveUp_title_label;

	[SerializeField]
	public TextMesh GiveUp_reward_label;

	[SerializeField]
	public TextMesh GiveUp_text_label;

	[SerializeField]
	public TextMesh GiveUp_text_label2;

	[SerializeField]
	public List<TextMesh> box_text = new List<TextMesh>();

	public static GiveUpDialog show( GameObject prefab, List<pot.UsrItemContainer> items )
	{

		GameObject obj = Instantiate( prefab ) as GameObject;
		GiveUpDialog giveup = obj.GetComponent<GiveUpDialog>();

		giveup.GiveUp_title_label.text = pot.MstData.LibraryTextData[ "dt4201t" ];
		giveup.GiveUp_reward_label.text = pot.MstData.LibraryTextData[ "dt4201" ];
		giveup.GiveUp_text_label.text = pot.MstData.LibraryTextData[ "dt4202" ];
		giveup.GiveUp_text_label2.text = pot.MstData.LibraryTextData[ "dt4203" ];

		giveup.setItems( items );

		return giveup;
	}

	public void setItems( List<pot.UsrItemContainer> items )
	{
		// Slots 0 to 3 count the wood, bronze, silver and gold containers. box_text needs at least
		// four entries in the same order.
		int[] add_box = new int[ 4 ];

		for( int i = 0; i < add_box.Length; i++ )
		{
			add_box[ i ] = 0;
		}

		foreach( pot.UsrItemContainer item in items )
		{
			// Null entries are skipped, and any other container kind falls through the switch
			// uncounted.
			if( item == null )
			{
				continue;
			}

			switch( item.containerKind )
			{
				case pot.ContainerKind.wood:
					add_box[ 0 ] += 1;
					break;
				case pot.ContainerKind.bronze:
					add_box[ 1 ] += 1;
					break;
				case pot.ContainerKind.silver:
					add_box[ 2 ] += 1;
					break;
				case pot.ContainerKind.gold:
					add_box[ 3 ] += 1;
					break;
			}
		}

		// For example, wood, wood and gold give "2", "0", "0", "1".
		for( int i = 0; i < add_box.Length; i++ )
		{
			box_text[ i ].text = add_box[ i ].ToString();
		}
	}
}
