/*
 * Reorders a list in place by random swaps, reseeding a new Random from the shared randSeed before
 * each swap and then advancing it; lists shorter than two are left alone.
 */
using System;
using System.Collections.Generic;

//便利なライブラリ(Listのシャッフル) ジェネリック
class ListShuffler<T>{

	public static int randSeed = Environment.TickCount;
	
	//指定したリストの並びを、ランダムに並び替える
	public static void Shuffle(ref List<T> list)
	{
		if (list.Count < 2) {
			return;
		}
		Random hoge = new Random(randSeed);
		// The swap count is redrawn from the current generator each time the condition is tested.
		for(int i = 0; i < hoge.Next(1, list.Count+5); ++i) {
			hoge = new Random(randSeed++);
			int num = hoge.Next(1, list.Count);
			Swap(ref list, num, num-1);
		}
	}
	
	public static void Shuffle(ref List<T> list, int shuffNum)
	{
		if (list.Count < 2) {
			return;
		}
		Random hoge = new Random(randSeed);
		for(int i = 0; i < shuffNum; ++i) {
			hoge = new Random(randSeed++);
			int num = hoge.Next(1, list.Count);
			Swap(ref list, num, num-1);
		}

		// After shuffNum adjacent swaps, each index is swapped with a random index from 1 to Count
		// - 1.
		for(int i = 0; i < list.Count; ++i) {
			hoge = new Random(randSeed++);
			int num = hoge.Next(1, list.Count);
			Swap(ref list, i, num);
		}
	}
	
	//指定された2つの要素を入れ替える（配列に対してのSwapと同じ）
	private static void Swap(ref List<T> list, int index1, int index2)
	{
		T temp = list[index1];    
		list[index1] = list[index2];
		list[index2] = temp;
	}
}
