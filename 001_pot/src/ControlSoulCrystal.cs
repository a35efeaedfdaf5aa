/*
 * Drives the soul crystal: its HP, gauge, heart and number displays, hit reactions and its break
 * sequence. Setting Hp pushes the value into the number display, heart manager and gauge in one
 * step, and doUpdate refreshes the animator's hp parameter as a percentage. MainFunction steps a
 * phase machine on each call. The chk phase watches for Hp reaching zero and times the blink; the
 * init, main and end phases then play out the break before the machine rests in exit.
 * GameOverReset restores the starting HP and phase and needs Init to have run first.
 */
using UnityEngine;
using System;
using pot;

public class ControlSoulCrystal : MonoBehaviour {
  public GameObject soulCreystalObjcet;
  public SortieMark spot;
  [SerializeField] private HpGauge hp_gauge;
  [SerializeField] private headerNum hp_num;
  [SerializeField] private LifeHeartManager life_heart_manager; // heart マネージャ
  [SerializeField] private DisplayFlashManager flash_manager;

  [SerializeField] private Sprite[] foundationSprite = new Sprite[ 4 ];
  
  private int maxCnt = 4;
  private int hp;
  private int initialHp;
  private int maxHp;
  private int defence;
  private MeasureTimeStructure blinkTime;
  private bool blink;
  private int cnt;
  private int zan;
  private float markAnimeTimer;

  public Transform SC_Transform{
    get{ return soulCreystalObjcet.transform; }
  }

  public Vector3 EffectPos{
    get{ return new Vector3( 0.0f, 0.0f, 0.0f ); }
  }
  
  /// <summary>
  /// Writing Hp updates every display immediately; callers go through this setter rather than the
  /// hp field so the UI stays in step.
  /// </summary>
  public int Hp{
    get{ return hp; }
    set{ 
      hp = value;
      hp_num.setValue( value );
      life_heart_manager.SetLife( value );
      hpGaugeUpdate();
    }
  }
  public int MaxHp{
    get{ return maxHp; }
    set{
      maxHp = value;
      hpGaugeUpdate();
    }
  }

  public int Defence
  { 
    get{ return defence; }
  }


  public enum AnimePhase{
    chk = 0,
    wait,
    init,
    main,
    end,
    exit
  }

  private ControlSoulCrystal.AnimePhase anime_phase = AnimePhase.chk;

  public ControlSoulCrystal.AnimePhase animePhase{
    get{ return anime_phase; }
  }

  private Animator animator;

  public float animeSpeed{
    set{ animator.speed = value; }
  }
  
  /// <summary>
  /// True at 2 HP or below, including 0.
  /// </summary>
  public bool isPinch{
    get{ return Hp <= 2; }
  }

  public void Init( Vector3 position, int soulCrystalHp, int soulCrystalHpMax, int soulCrystaldefence ){
    initialHp = soulCrystalHp;
    Hp = soulCrystalHp;
    MaxHp = soulCrystalHpMax;
    // Re-sets the number with centre anchoring after the Hp setter has already written it.
    hp_num.setValue( hp, headerNum.Anchor.center );


    defence = soulCrystaldefence;
    animator = soulCreystalObjcet.GetComponent< Animator >();
    soulCreystalObjcet.transform.localPosition = position;
    
    // Offsets the number by the crystal's x and y and sets its z to 0.1 below the crystal's
    // draw-order value.
    Vector3 tmpPos = hp_num.transform.localPosition;
    tmpPos.x += position.x;
    tmpPos.y += position.y;
    tmpPos.z = GameObjectCommon.CharaDrawOrder( soulCreystalObjcet.transform.localPosition ) - 0.1f;
    hp_num.transform.localPosition = tmpPos;
    
    Vector3 tmp_pos = soulCreystalObjcet.transform.localPosition;
    tmp_pos.z = GameObjectCommon.CharaDrawOrder( soulCreystalObjcet.transform.localPosition );
    soulCreystalObjcet.transform.localPosition = tmp_pos;
    spot.gameObject.transform.localPosition = tmp_pos;
    
    blinkTime = new MeasureTimeStructure();
    blinkTime.chkTime = 300f;
    
    // Runs last because it uses animator and blinkTime, both assigned above.
    GameOverReset();
  }

  public void GameOverReset(){
    Hp = initialHp;
    animator.speed = 1f;
    cnt = 0;
    anime_phase = AnimePhase.chk;
    blinkTime.chkTime = 300f;
    blink = false;
    
    // The animator receives HP as a whole percentage of MaxHp; see hpComparatively.
    animator.SetInteger( "hp", hpComparatively() );
  }
  
  public void GameFinish(){
    animator.Play( "princess_win" );
  }


  void Start () {
  
  }
  
  void Update () {
  }
  
  public void doUpdate(){
 	  flash_manager.doUpdate();
 	  animator.SetInteger( "hp", hpComparatively() );
  }

  public void hpGaugeUpdate(){
 	if( hp_gauge != null ){
 		// Gauge fill is the HP fraction, e.g. 3 of 12 gives 0.25; the gauge is hidden at 0 HP and
 		// shown again once HP is 1 or more.
 		hp_gauge.value = (float)hp / ( float )maxHp;
 		if( hp <= 0 )
 			hp_gauge.gameObject.SetActive( false );
 		if( !hp_gauge.gameObject.activeSelf && hp >= 1 ){
 			hp_gauge.gameObject.SetActive( true );
 		}
 	}
  }

  public void MarkAnimePlay(){
    markAnimeTimer = 2.5f;
    spot.AnimeState = SortieMark.eStatus.open_in;
  }

  public void MarkAnimeClose(){
    spot.AnimeState = SortieMark.eStatus.close_out;
  }
  
  private void HpChkSprite(){
  }

  private int hpComparatively(){
    // Gives an integer percentage rounded down, e.g. Hp 3 and MaxHp 8 give 300 / 8 = 37.
    return Hp * 100 / MaxHp;
  }
  
  public void MainFunction(){
  
    switch( anime_phase ){
      case AnimePhase.wait :
        break;
      case AnimePhase.chk:
        AnimeChk();
        break;
      case AnimePhase.init:
        AnimeInit();
        break;
      case AnimePhase.main:
        AnimeMain();
        break;
      case AnimePhase.end:
        AnimeEnd();
      break;
      case AnimePhase.exit:
        break;
      default:
        break;
    }
  }
  
  /// <summary>
  /// While in chk, each call checks for a break and advances the hit blink.
  /// </summary>
  public void AnimeChk(){
  	CreystalCrush();
  	Blink();
  }
  
  public void AnimeInit(){
    anime_phase = AnimePhase.main;
    
    // Seeds the tick clock so the first break step comes at least 0.1 seconds after entering main.
    lastAnimeCheckTime = Time.realtimeSinceStartup;
  }
  
  public void AnimeMain(){
    CrushAnime();
  }
  
  public void AnimeEnd(){
    anime_phase = AnimePhase.exit;
  }

  public void CreystalCrush(){
    if( Hp <= 0 && anime_phase == AnimePhase.chk )
      anime_phase = AnimePhase.init;
  }

  float lastAnimeCheckTime;

  public void CrushAnime(){
    
    // Uses real time, so Time.timeScale does not change the break pace; there is at most one step
    // per 0.1 seconds.
    if( Time.realtimeSinceStartup - lastAnimeCheckTime < 0.1f )
      return;
    
    lastAnimeCheckTime = Time.realtimeSinceStartup;
    
    cnt += 1;
    
    // With maxCnt 4 the phase ends on the third step: cnt goes 1, 2, 3, and 3 + 1 reaches 4.
    if( ( cnt + 1 ) >= maxCnt ){
      cnt = 0;
      anime_phase = AnimePhase.end;
    }
  }

  /// <summary>
  /// Returns the animator's dir value for a target. The angle is measured counterclockwise from up,
  /// shifted by 45 and split into quarters, so up and down give 0, left gives 1 and right gives 2.
  /// Example: a target straight to the right has angle 90; cross z below 0 turns it into 270, plus
  /// 45 is 315, quarter 3, result 2.
  /// </summary>
  protected int directionTo( Vector2 target )
  {
    // 二点間のベクトルを求める
    Vector2 vector  = target - new Vector2( 
        soulCreystalObjcet.transform.localPosition.x,
        soulCreystalObjcet.transform.localPosition.y );
  
    //正規化
    vector.Normalize();
  
    // ベクトルの角度を取得
    float angle = Vector2.Angle(Vector2.up, vector);

    // マイナス角度を求める
    Vector3 cross = Vector3.Cross( Vector2.up, vector );
    if (cross.z < 0f) {
        // マイナスの時は反転させて加算を減算にして補正する
        angle = 360 - angle;
    }

    // 45度多く計算して角度を分割する
    angle = (angle + 45) % 360;

    // 出力された角度を90で割って位置を判別する
    switch ((int)Mathf.Floor(angle / 90)) {
      case 0:
        return 0;
      case 1:
        return 1;
      case 2:
        return 0;
      case 3:
        return 2;
      default:
        return 0;
    }
  }
  
  public void Heading( BaseCharaPrefab chara ){
    if( chara != null ){
      animator.SetInteger( "dir", directionTo( chara.transform.localPosition ) );
    }
  }

  private void HpCalculation( int add ){
    // Clamps the result into 0..MaxHp, e.g. Hp 4, MaxHp 5 and add 3 give 5 rather than 7.
    if( Hp + add >= MaxHp ){
      Hp = MaxHp;
    }else
    if( Hp + add <= 0 ){
      Hp = 0;
    }
    else
    {
      Hp += add;
    }
  }
  
  public void DebugHp( int num ){
    Hp = num;
    MaxHp = num;
  }

  public void HpDamage( int add, BaseCharaPrefab chara ){
    // Each hit lowers Hp by exactly one through the clamp, turns the crystal toward the attacker
    // and starts blinking unless the crystal just broke.
    HpCalculation( -1 );
    
    Heading( chara );
    
    blink = true;
    if( hp <= 0 )
      blink = false;
    
    HpChkSprite();
    
   // A hit that empties the crystal plays a different sound effect from an ordinary hit.
   if( Hp == 0 )
      ui_root.instance.SE( "66" );
    else
      ui_root.instance.SE( "65" );

 	flash_manager.RedFlashAdd();
  }
  
  public void HpRecovery( int rec ){
    HpCalculation( rec );
    HpChkSprite();
  }
  
  public void Blink(){
    if( !blink )
      return;

    // Once blinkTime's ForwardTimeChk reports true, the blink stops and its accumulated time is
    // cleared for the next hit.
    if( blinkTime.ForwardTimeChk() ) {
      blink = false;
      blinkTime.accumulateTime = 0;
      return;
    }
  }

  public CharaParameter SoulCrystalParameter(){
    // Packs the crystal's stats into a CharaParameter with no attribute, so code written for
    // characters can read them.
    CharaParameter cp = new CharaParameter();
    cp.Hp = Hp;
    cp.MaxHp = MaxHp;
    cp.defense = Defence;
    cp.attribute = CharaAttributeKind._none_;
    
    return cp;
  }
}
