/*
 * Loads the scene whose name AppManager.instance.strLoadScene holds when this component starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadManager : MonoBehaviour
{
    void Awake()
    {

    }

    void Start()
    {

        SceneManager.LoadScene(AppManager.instance.strLoadScene);

    }
}
