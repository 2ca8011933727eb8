/*
 * Plain data pair of a name and a distance value.
 */
using UnityEngine;

public class RankingList {

	public string Name;

	public int DistanceNum;
}
