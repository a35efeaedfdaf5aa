/*
 * Animates an experience bar as it fills by upGauge bar lengths from its current value, and keeps
 * the remaining and gained readouts in step. The owner must set onLevelUpEffectEvent,
 * onLevelUpEvent and onEndEvent and call doUpdate each frame, or call Skip to jump to the end.
 * Each time the bar reaches 1 it wraps to 0 and onLevelUpEvent supplies the next requirement.
 * onLevelUpEffectEvent is then polled each frame until it returns false, and while LevelUpWait is
 * set the fill pauses.
 */
using UnityEngine;

public class GaugeRise
{
	private BarGage 				exp_bar				= null;
	private headerNum 				exp_text				= null;
	private headerNum 				get_exp_text			= null;
	private TextMesh 				exp_textMesh			= null;
	private TextMesh 				get_exp_textMesh		= null;


	private float					gauge_speed			= 1.0f;
	
	private int 					next_exp			= 0;
	private int 					result_exp			= 0;
	private int						get_exp				= 0;
	
	private float	 				surplus_exp			= 0;
	private float	 				surplus_exp_start		= 0;
	
	private int						levelUp_num			= 0;
	
	private bool					unit_levelUp		= false;

	public delegate bool LevelUpEffect();
	public LevelUpEffect onLevelUpEffectEvent;
	public delegate void EndEvent();
	public EndEvent onEndEvent;
	
	public delegate int LevelUpEvent();
	public LevelUpEvent onLevelUpEvent;
	
	private	bool	levelUpWait		= false;
	public bool LevelUpWait {
		set { levelUpWait = value; }
	}
	
	//data
	private int				add_exp					= 0;
	private int				base_exp				= 0;
	
	public GaugeRise( float upGauge , int nextExp , int resultExp , BarGage expBar , headerNum expText = null , TextMesh expTextMesh = null, headerNum getExpText = null , TextMesh getExpTextMesh = null , int getExp = 0)
	{
		next_exp = nextExp;
		result_exp = resultExp;
		surplus_exp = upGauge;
		surplus_exp_start = expBar.value;
		get_exp = getExp;
		exp_bar = expBar;
		exp_text = expText;
		exp_textMesh = expTextMesh;
		
		get_exp_text = getExpText;
		get_exp_textMesh = getExpTextMesh;
		
		// Speed rises by 0.25 per whole unit of upGauge, capped at 2, so upGauge 2.4 gives 1.5 bar
		// lengths per second.
		levelUp_num = (int)surplus_exp;
		for ( int i = 0; i < levelUp_num; i++) {
			gauge_speed += 0.25f;
		}
		if ( gauge_speed >= 2.0f ) {
			gauge_speed = 2.0f;
		}
	}
	
	public void doUpdate()
	{
		if( unit_levelUp )
		{
			unit_levelUp = onLevelUpEffectEvent();
			if( levelUpWait ){
				return;
			}
		}

		if( surplus_exp <= 0 )
		{
			onEndEvent();
			return;
		}

        float add = Time.deltaTime * gauge_speed;

		if( surplus_exp > add )
		{
			surplus_exp -= add;
		}
		else
		{
			// On the last step the leftover is used, but while level-ups remain the bar is filled
			// exactly to 1 so that the wrap below triggers.
			add = surplus_exp;

			if( levelUp_num >= 1 )
			{
				add = 1f - exp_bar.value;
			}
			surplus_exp = 0;
		}
        exp_bar.value += add;

		// This is the experience gained within the current level: next_exp 200 with the bar moved
		// from 0.25 to 0.75 gives 100.
		add_exp = (int) (next_exp * ( exp_bar.value - surplus_exp_start ));

		if( exp_bar.value >= 1 )
		{
			levelUp_num--;
			surplus_exp += exp_bar.value - 1f;
			exp_bar.value = 0;
			surplus_exp_start = 0;
			unit_levelUp = true;

			base_exp += next_exp;
			add_exp = 0;

			next_exp = onLevelUpEvent();

			setTextValue( next_exp );
			
			// A non-positive requirement stops the rise: the bar stays full and any remaining
			// surplus is dropped.
			if( next_exp <= 0 )
			{
				unit_levelUp = false;
				setTextValue( 0 );
				surplus_exp = 0;
				add_exp = 0;
				exp_bar.value = 1f;
				return;
			}
		}
		else
		{
			setTextValue( (int)( next_exp * (1f - exp_bar.value) ) );
		}
		
		if (get_exp_text != null){
			get_exp_text.setValue( base_exp + add_exp );
		}

		if (get_exp_textMesh != null){
			get_exp_textMesh.text = ( base_exp + add_exp ).ToString("#,0");
		}
		
		// At the end the readouts snap to the exact totals passed in, which hides rounding from
		// the int casts.
		if( surplus_exp <= 0 )
		{
			setTextValue( result_exp );
		
			if( get_exp_text != null ){
				get_exp_text.setValue( get_exp );
			}
			
			if (get_exp_textMesh != null){
				get_exp_textMesh.text = get_exp.ToString("#,0");
			}
		}

	}
	
	public void Skip()
	{
		// The bar value stays put while each loop takes one level off surplus. Bar 0.5 with
		// surplus 1.7 loops twice to surplus -0.3, and the addition below leaves the bar at 0.2.
		while( surplus_exp + exp_bar.value > 1f ){
			surplus_exp--;
			unit_levelUp = true;
			if( onLevelUpEvent() <= 0 ){
				exp_bar.value = 1f;
				surplus_exp = 0f;
				break;
			}
		}
		exp_bar.value+=surplus_exp;
		surplus_exp = 0f;
		setTextValue( result_exp );
		
		if( get_exp_text != null ){
			get_exp_text.setValue( get_exp );
		}
		
		if (get_exp_textMesh != null){
			get_exp_textMesh.text = get_exp.ToString("#,0");
		}
	}

	private void setTextValue( int value )
	{
		if( exp_text != null ){
			exp_text.setValue( value );
		}
		if( exp_textMesh != null ){
			exp_textMesh.text = value.ToString("#,0");
		}
	}
	
	void Start()
	{
	
	}
	
	void Update()
	{

	}
}
