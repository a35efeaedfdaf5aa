/*
 * Animates a single cost digit rolling toward a target value one step at a time, with a half-way
 * sprite between digits. ValueChange records the target and picks the shorter way round the ten
 * digits. Update then feeds the remaining gap into ShowUpdate each frame. ShowUpdate times each
 * half-step with animeTime and calls ShowValueUp or ShowValueDown until the shown value matches.
 */
using System;
using UnityEngine;
using pot.menu_data;

public class CostNumber : ShowValueNumber {
  [SerializeField] private SpriteRenderer half = null;
  [SerializeField] private Sprite[] halfNumberSprite = new Sprite[ 10 ];

  private float animeChangeTime = 10.0f;

  private int insideValue;
  private int changeValueSpeed;

  private MeasureTimeStructure animeTime;
  private int animeCnt;
  private const int animeCntMax = 2;

  private bool upFlag = false;

  private bool actFlag = true;//consoleでzeroを入力すると、insideValueとvalueが数字変化しなくなるため、
                              //入力が終わった時（cnt100）を目安にして実行フラグをfalseにする
  
  private void Start() {
    nomal.sprite = numberSprite[value];
    half.sprite = null;
    animeTime = new MeasureTimeStructure();
    animeTime.accumulateTime = 0;
    animeTime.chkTime = animeChangeTime;
    actFlag = true;
  }
  
  private void Update() {
    if (actFlag == true) {
      ShowUpdate(insideValue - value);
    }
  }
  
  // 数字変化
  public override void ValueChange(int num) {
    if (value == num) {
      insideValue = num;
      return;
    }

    // actFlag keeps Update from stepping while the target and speed are being changed.
    actFlag = false;
    
    if( animeCnt != 0 ){
      if( upFlag ){
        changeValueSpeed = Math.Abs( num - value + 1 );
      }
      else{
        changeValueSpeed = Math.Abs( num - value - 1 );
      }
    }

    changeValueSpeed = Math.Abs( num - value );

		if ( num - value < 0 ) {
			upFlag = false;
		} else {
			upFlag = true;
		}
    // Takes the shorter way round the dial, e.g. from 2 to 9 the gap of 7 becomes 3 steps
    // downward: 2, 1, 0, 9.
    if( changeValueSpeed > 5 ) {
      upFlag = !upFlag;
      changeValueSpeed = 10 - changeValueSpeed;
    }
    
    insideValue = num;
    actFlag = true;
  }

  public override void ShowUpdate(int balance) {
    // Stops only when the target is reached and no half-step is pending, so a step that has
    // started always completes.
    if ( balance == 0 && animeCnt == 0 )
      return;

    if( !animeTime.ForwardTimeChk() ){
      return;
    }

    animeTime.accumulateTime = 0;
    // Faster changes shorten each tick: the interval is animeChangeTime divided by the step count,
    // e.g. 10 / 3 for three steps.
    animeTime.chkTime = animeChangeTime / changeValueSpeed;
    
    if( upFlag )
      ShowValueUp();
    else
      ShowValueDown();
    
    animeCnt = ( animeCnt + 1 ) % animeCntMax;
  }
  
  public void ShowValueUp(){
    int showNum = value + 1;
    if( showNum == 10 )
      showNum = 0;

    // Tick 0 shows the half sprite between digits; tick 1 shows the new digit and commits value.
    switch( animeCnt ){
      case 0:
        nomal.sprite = numberSprite[ showNum ];
        half.sprite = halfNumberSprite[ value ];
        break;
      case 1:
        nomal.sprite = numberSprite[ showNum ];
        half.sprite = null;
	      value = showNum;
        break;      
    }
  }
  
  public void ShowValueDown(){
    int showNum = value - 1;
    // Digits wrap, so going down from 0 shows 9.
    if( showNum == -1 )
      showNum = 9;

    switch( animeCnt ){
      case 0:
        nomal.sprite = numberSprite[ value ];
        half.sprite = halfNumberSprite[ showNum ];
        break;
      case 1:
        nomal.sprite = numberSprite[ showNum ];
        half.sprite = null;
        value = showNum;
        break;      
    }
  }
}
