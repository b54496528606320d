/*
 * A component whose method loads the named scene through SceneManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneTransition : MonoBehaviour {

	public void PerformTransition(string sceneName)
	{
		SceneManager.LoadScene(sceneName);
	}
}
