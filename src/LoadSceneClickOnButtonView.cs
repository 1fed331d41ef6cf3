/*
 * Loads the scene named in the inspector when clicked, replacing the current scene.
 */
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;
using UnityEngine.SceneManagement;


public class LoadSceneClickOnButtonView : MonoBehaviour
{
    [SerializeField]
    private string SceneName;

    public void OnClick()
    {
        SceneManager.LoadScene(SceneName);
    }
}
