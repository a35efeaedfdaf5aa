/*
 * Rebuilds the material card row and the coin cost each time InfoUpdate is called, and forwards
 * the OK button's tap to onOkTaped once Init has run.
 */
using UnityEngine;
using System.Collections.Generic;
using pot;

/// <summary>
/// Materials and coins a class change needs for a rarity and attribute, with OK to run it.
/// MaterialNeed is true when the player holds every material in the amount needed.
/// </summary>
public class ClassChangeMaterialDialog : MonoBehaviour {

	[SerializeField] private GameObject materialCardPrefab;
	[SerializeField] private Transform material_parent;
	[SerializeField] private float card_pitch = 9f;
	[SerializeField] private TextMesh coin_text;
	[SerializeField] private TextButton ok_button;

	public Control.Event onOkTaped;

	private List<CcMaterialCard> cards = new List<CcMaterialCard>();
	private int spend_coin = 0;
	private bool material_need = false;

	public int SpendCoin {
		get { return spend_coin; }
	}

	public bool MaterialNeed {
		get { return material_need; }
	}

	public void Init() {
		// onOkTaped is read at tap time, so it can be assigned after Init.
		ok_button.onTapedEvent = delegate( Control sender, int id, int status ) {
			if( onOkTaped != null ) {
				onOkTaped( sender, id, status );
			}
		};
	}

	public void InfoUpdate( RarityKind rarity, CharaAttributeKind attribute ) {
		foreach( CcMaterialCard card in cards ) {
			// Cards from the previous call are destroyed, so switching rarity or attribute does
			// not stack rows.
			Destroy( card.gameObject );
		}
		cards.Clear();

		// Starts true, and any missing or short material clears it, so a class change with no
		// listed materials counts as met.
		material_need = true;
		List<MstClassChangeMaterialData> needs = MstData.LibraryClassChangeMaterialData.GetAll( rarity, attribute );
		for( int i = 0; i < needs.Count; i++ ) {
			CcMaterialCard card = CcMaterialCard.show( materialCardPrefab, needs[i] );
			card.transform.parent = material_parent;
			// Cards run rightwards from material_parent; with the default pitch of 9 they sit at x
			// 0, 9 and 18.
			card.transform.localPosition = new Vector3( i * card_pitch, 0f, 0f );
			cards.Add( card );

			UsrCcMaterialData have = UsrData.CcMaterial.Get( needs[i].MaterialKind );
			if( have == null || have.Num < needs[i].Amount ) {
				material_need = false;
			}
		}

		MstClassChangeCoinData coin = MstData.LibraryClassChangeCoinData.Get( rarity );
		// A rarity with no coin entry shows and returns 0.
		spend_coin = ( coin != null ) ? coin.Coin : 0;
		coin_text.text = spend_coin.ToString();
	}

	public void Show() {
		gameObject.SetActive( true );
	}

	public void Hide() {
		gameObject.SetActive( false );
	}
}
