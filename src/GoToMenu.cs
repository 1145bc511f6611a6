/*
 * One second after this component starts, loads the scene named Menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GoToMenu : MonoBehaviour
{
    void Start()
    {
        // Invoke finds the method by this string, so renaming MoveToMenu breaks it.
        Invoke("MoveToMenu", 1f);
    }
    void MoveToMenu()
    {
        SceneManager.LoadScene("Menu");
    }
}
