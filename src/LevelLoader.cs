/*
 * A single instance that survives scene loads and carries the chosen mode, quiz type, level and
 * logo from one scene to the next.
 */
using UnityEngine;

public enum QUIZ_TYPE { NONE, LOGO_QUIZ }

public class LevelLoader : MonoBehaviour {

	public static LevelLoader instance = null;

	public bool multiplayerMode;
	public QUIZ_TYPE quizType;
	public int level;
	public int logo;

	void Awake()
	{
		if (instance == null) {instance = this;}
		else if (instance != null) {Destroy(gameObject);}
		DontDestroyOnLoad(gameObject);
	}
}
