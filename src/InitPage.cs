/*
 * Holds a texture reference and has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InitPage : MonoBehaviour
{
	public Texture2D pic;

    private void Start()
    {
    }

	private void Update()
	{
	}
}
