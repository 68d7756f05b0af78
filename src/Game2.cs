/*
 * Declares an empty MonoBehaviour with no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Game2 : MonoBehaviour
{

}
