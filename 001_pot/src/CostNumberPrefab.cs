/*
 * Splits val into decimal digits, least significant first, and hands one to each CostNumber;
 * places beyond the value show 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class CostNumberPrefab : ShowValueNumberPrefab {
  [SerializeField] private List< CostNumber > costNumber = new List< CostNumber >();
  
  // Use this for initialization
  void Start () {
  }
  
  // Update is called once per frame
  void Update () {
  }
  
  public override void ShowUpdate(){
    int toolValue = 1;
    foreach( CostNumber number in costNumber ){
      if( val < toolValue ){
        number.ValueChange(0);
      }
      else {
        // Example: val 305 across four digits gives 5, 0, 3, 0.
        number.ValueChange( val / toolValue % 10 );
        toolValue *= 10;
      }
    }
  }
  
  public override void ShowSet(){
    int toolValue = 1;
    foreach( CostNumber number in costNumber ){
      // The toolValue check keeps the ones digit on the division path, so val 0 still writes that
      // digit from val.
      if( val < toolValue && toolValue > 1 ){
        number.SetValue(0);
      }
      else {
        number.SetValue( val / toolValue % 10 );
        toolValue *= 10;
      }
    }
  }
}
