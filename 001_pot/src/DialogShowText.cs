/*
 * Holds a list of headerNum displays and sets a number on one chosen by index; an index past the
 * end does nothing.
 */
using System;
using Calrivio;
using System.Collections.Generic;
using UnityEngine;
using mx4;
using pot;

public class DialogShowText : MonoBehaviour {

	[SerializeField] private List<headerNum> headerNumList;

	// インデックス指定IntValue
	public void SetIntValue( int i, int value){
		if( headerNumList == null || headerNumList.Count <=i){
			return;
		}
		headerNumList[i].setValue( value );
	}
}
