using UnityEngine;

/// <summary>
/// The level scene's tally, which the enemies add to when a bullet hits them.
/// </summary>
public class SceneMenu : MonoBehaviour {

	public static int enemyChk;
	public static int deadEnemy;
	public static int score;
}
