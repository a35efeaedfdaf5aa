/*
 * Gives the seconds elapsed since the last Measurement call, measured with the UI root's clock
 * instead of Unity's frame time.
 */
using UnityEngine;
using System;

public static class RealTimer
{
	private static DateTime before_time = DateTime.Now;

	public static float deltaTime
	{
		get
		{
			float delTime = (float)(ui_root.instance.GetNowTime() - before_time).TotalSeconds;

			return delTime;
		}
	}

	public static void Measurement()
	{
		// 前回からの時間計測用
		before_time = ui_root.instance.GetNowTime();
	}
}
