/*
 * Waits one second of scaled time after the scene starts, then loads scene 4.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToMenu : MonoBehaviour
{
    private void Start()
    {
		StartCoroutine(LoadIt());
    }

	private void Update()
	{
	}

	private IEnumerator LoadIt() {

		yield return new WaitForSeconds(1.0f);
		SceneManager.LoadScene(4);

	}

}
