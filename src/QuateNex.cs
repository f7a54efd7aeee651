/*
 * Asset holding each level's time limit in seconds, objective text and points.
 */
using UnityEngine;

[CreateAssetMenu]
public class QuateNex : ScriptableObject {

	public static QuateNex instance;

	public int [] levelTimes;

	public string [] levelObjectives;

    public int[] levelPoints;

}
