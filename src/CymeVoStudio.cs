/*
 * Creatable asset holding per-level time limits and objective texts, indexed by level.
 */
using UnityEngine;

[CreateAssetMenu]
public class CymeVoStudio : ScriptableObject {

	public static CymeVoStudio instance;

	public int [] levelTimes;

	public string [] levelObjectives;
}
