/*
 * Limits overlapping sound effects: SE_Play records each clip with its length and skips new clips
 * once maxSE are active, and Update counts those records down and drops expired ones. Each clip's
 * volume comes from a table built in Init, indexed by how many sounds are playing, with a decay
 * rate found by Newton's method.
 */
using UnityEngine;
using System.Collections.Generic;

public class SEInfo
{

	public int index;
	public float curTime;
	public float volume;

	public SEInfo()
	{
	}
	
	public SEInfo (int i, float cur, float vol)
	{
		index = i; curTime = cur; volume = vol;
	}
}

public class NewtonMethod
{
	public delegate float Func(float x);
	
	/// <summary>
	/// Stops as soon as func(x) lies strictly between -10 and 10, so initX comes back unchanged if
	/// it already does; otherwise it takes up to maxLoop Newton steps.
	/// </summary>
	public static float run(Func func, Func derive, float initX, int maxLoop)
	{
		float torelance = 0.00001f;
		torelance *= 1f;
		float prevX = initX;
		
		for(int i = 0; i < maxLoop; ++i)
		{
			float val = func(prevX);
			if(val < 10 && val > -10)
			{
				break;
			}
			prevX -= val / derive(prevX);
		}
		return prevX;
	}
}

public class SEoneShot : MonoBehaviour {

	public AudioSource audioSource;
	
	private List<SEInfo> seInfo = new List<SEInfo>();



	//SE同時発生数
	public int maxSE = 10;
	private float attenuate;
	private List<SEInfo> stockList = new List<SEInfo>();
	private float initVolume = 1.0f;

	// Use this for initialization
	public void Start () {
		Init();
	}
	
	// Update is called once per frame
	public void Update () {
		
		//1Frame終了後のseInfoリスト情報
		List<SEInfo> updateInfo = new List<SEInfo>();

		// Keeps only entries whose remaining time is still positive; the same objects carry over,
		// since si is pointed at info.
		foreach(SEInfo info in seInfo) {

			float temp = info.curTime - Time.deltaTime;

			info.curTime = temp;

			if (temp > 0 )
			{
				SEInfo si = new SEInfo();
				si = info;
				si.curTime = temp;
				updateInfo.Add(si);
			}
		}
		seInfo = updateInfo;
	}

	public void SE_Play(AudioClip clip){
		if (maxSE <= seInfo.Count) {
			return;
		}

		if (clip == null) {
			return;
		}

		float time = clip.length;
		SEInfo newInfo = new SEInfo();
		newInfo.index = seInfo.Count + 1;
		newInfo.curTime = time;
		newInfo.volume = 0.0f;
		seInfo.Add(newInfo);
		// After the add, Count - 1 is the new sound's position, so the first sound plays at
		// stockList[0], which is full volume, and later ones play quieter. Init must have filled
		// maxSE entries, and the guard above keeps the index within them.
		audioSource.PlayOneShot (clip, stockList[seInfo.Count - 1].volume * pot.UsrData.LocalSettings.SoundSeVolume);
	}

	//音の減衰を計算する
	public void Init() {
		attenuate = calcAttenuateRate();
		
		for (int n = 0; n < maxSE; n++) {
			// Entry n is initVolume times attenuate to the n, rounded to 8 places, so with rate
			// 0.5 the table runs 1, 0.5, 0.25 and so on.
			float vol = initVolume * Mathf.Pow(attenuate, n);
			vol = (float) System.Math.Round (vol, 8);;
 
			SEInfo info = new SEInfo(n, 0f, vol);
			stockList.Add(info);
		}
	}
	
	private float calcAttenuateRate() {
		float n = maxSE; // n乗
		
		return NewtonMethod.run(
			// 求めたい収束値へ近づける関数。最大SE数になるよう近づける。
			// 全部初期音量nは初期音量を越えないという前提なので、この関数で問題ない
			(
				(float p) => {
					// The fraction is the sum 1 + p + … + p^(n-1) of the table's relative volumes.
					return (1f - Mathf.Pow(p,n)) / (1f-p) -  1f / initVolume;
				})
				,
				(
					//関数の微分版
					(float p) => {
						float q = 1f-p;
						// Quotient-rule derivative of the fraction above; the constant term drops
						// out.
						float x =  - n * Mathf.Pow(p,n-1) / (q);
						float y = (1f - Mathf.Pow(p,n)) / q / q;
						return x + y;
					})
					, 
					// 求めたい収束値近辺に注目して0.9を開始点とする
					0.9f, 
					// 最大計算回数
					100
					);	
	}

}
