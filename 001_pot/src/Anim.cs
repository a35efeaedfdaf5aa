using UnityEngine;

/// <summary>
/// Sprite-sheet animation: an animation is a list of keyframes (start time in seconds, sheet
/// cell, trigger) with a duration and a loop flag. The ResUnitSprite_* tables are built from
/// these types; CharaSprite and the home-screen units step them by elapsed time.
/// </summary>
public static class Anim
{
	/// <summary>
	/// Sheet cell arithmetic for tables laid out in rows of four cells: column * X + row * Y.
	/// </summary>
	public const int X = 1;
	public const int Y = 4;

	/// <summary>
	/// Events a keyframe can raise: the value is the keyframe's trigger, and 1 or more is the
	/// frame where the attack lands.
	/// </summary>
	public enum EVENT_TYPE
	{
		EVENT_RISE_ATTACK = 1,
	}

	public class SPRITE_KEYFRAME
	{
		public float time;			//	開始時間(秒)
		public int pattern;			//	シートのセル番号
		public float trigger;		//	イベント値(1以上で攻撃トリガー)

		public SPRITE_KEYFRAME(float time, int pattern) : this(time, pattern, 0f) { }

		public SPRITE_KEYFRAME(float time, int pattern, float trigger)
		{
			this.time = time;
			this.pattern = pattern;
			this.trigger = trigger;
		}

		public SPRITE_KEYFRAME(float time, int pattern, EVENT_TYPE ev) : this(time, pattern, (float)ev) { }
	}

	public class SPRITE_ANIMATION
	{
		public SPRITE_KEYFRAME[] keyframes;
		public float duration;
		public bool loop;

		public SPRITE_ANIMATION(SPRITE_KEYFRAME[] keyframes, float duration) : this(keyframes, duration, false) { }

		public SPRITE_ANIMATION(SPRITE_KEYFRAME[] keyframes, float duration, bool loop)
		{
			this.keyframes = keyframes;
			this.duration = duration;
			this.loop = loop;
		}
	}

	/// <summary>
	/// A one-shot animation ends once its duration has passed; a looping one never ends.
	/// </summary>
	public static bool isEnd(float time, SPRITE_ANIMATION anim)
	{
		if (anim == null || anim.loop) {
			return false;
		}
		return time >= anim.duration;
	}

	/// <summary>
	/// Local time within the animation: wrapped by the duration when looping, held at the
	/// duration when not.
	/// </summary>
	public static float localTime(float time, SPRITE_ANIMATION anim)
	{
		if (anim.duration <= 0f) {
			return 0f;
		}
		if (anim.loop) {
			time %= anim.duration;
			if (time < 0f) { time += anim.duration; }
			return time;
		}
		return Mathf.Clamp(time, 0f, anim.duration);
	}

	/// <summary>
	/// Index of the keyframe shown at the given time: the last key whose start is not after the
	/// local time. -1 when the animation has no keys.
	/// </summary>
	public static int keyIndex(float time, SPRITE_ANIMATION anim)
	{
		if (anim == null || anim.keyframes == null || anim.keyframes.Length == 0) {
			return -1;
		}
		float t = localTime(time, anim);
		int index = 0;
		for (int i = 1; i < anim.keyframes.Length; ++i) {
			if (anim.keyframes[i].time > t) {
				break;
			}
			index = i;
		}
		return index;
	}

	/// <summary>
	/// Returns the sheet cell shown at the given time (-1 for an empty animation), with the
	/// keyframe index. No keyframe in the tables moves the sprite, so move is zero.
	/// </summary>
	public static int stepAnim(float time, SPRITE_ANIMATION anim, out int sprite_index, out Vector3 move)
	{
		move = Vector3.zero;
		sprite_index = keyIndex(time, anim);
		if (sprite_index < 0) {
			return -1;
		}
		return anim.keyframes[sprite_index].pattern;
	}
}

/// <summary>
/// Notify values a keyframe can carry in place of a plain trigger number.
/// </summary>
public static class ANIM_NOTIFY
{
	public const float EVENT_1 = 1f;
}
