/*
 * Holds two GUI styles and offers BackToMenu, which loads scene 4.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Instructions : MonoBehaviour
{
public GUIStyle style;
public GUIStyle style2;

    private void Start()
    {
    }

	private void Update()
	{
	}

	public void BackToMenu() {
		SceneManager.LoadScene(4);
	}

}
