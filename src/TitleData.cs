/*
 * Returns wantNum distinct random integers from 0 to dataCount inclusive, in draw order. The
 * HashSet rejects repeats, so the loop redraws until enough values are unique.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TitleData {
	private static System.Random random = new System.Random();
	public static List<int> RandomNum(int wantNum, int dataCount)
	{
		HashSet<int> hashSetNum = new HashSet<int>();
		List<int> listNum = new List<int>();
		while (hashSetNum.Count < wantNum) {
			int num = random.Next(0, dataCount + 1);
			if (hashSetNum.Add(num))
			{
				listNum.Add(num);

			}
		}
		return listNum;
	}
}
